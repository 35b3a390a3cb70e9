/*
 * A XAML binding whose source is the application settings and whose mode is two-way, so markup can
 * bind a control to a setting by its path alone.
 */
using System.Windows.Data;
using System.Windows.Markup;
using TVGameLauncherGUI.Properties;

namespace TVGameLauncherGUI
{
    [MarkupExtensionReturnType(typeof (Settings))]
    public class SettingsBinding : Binding
    {
        public SettingsBinding()
        {
            Initialize();
        }

        public SettingsBinding(string path)
            : base(path)
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors call this first, so properties set later in markup can still override
        /// Source or Mode.
        /// </summary>
        private void Initialize()
        {
            Source = Settings.Default;
            Mode = BindingMode.TwoWay;
        }
    }
}
