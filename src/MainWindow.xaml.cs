/*
 * Sets up the main window: it builds the view model, handing it the window font size, a message
 * box callback and a file-picking callback. It then tries to switch WPF text rendering to display
 * mode through reflection, where any missing type, member or enum value only logs a warning.
 * Darken-display selections are copied from the settings into the list box on load and back into
 * the settings on each change. The two drop targets pass the dropped data on to the view model.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TVGameLauncherGUI.Properties;

namespace TVGameLauncherGUI
{
    public partial class MainWindow
    {
        /// <summary>
        /// Any exception from the reflective formatting call is caught and traced as a warning, so
        /// the window is still created, only without display text mode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand)]
        public MainWindow()
        {
            InitializeComponent();
            
            // The view model gets its dialogs as delegates: a message box taking text and caption,
            // and GetExecutableFromUser for picking an executable.
            DataContext = new MainWindowViewModel(
                Application.Current.MainWindow.FontSize,
                (t, c) => MessageBox.Show(t, c),
                GetExecutableFromUser);

            try
            {
                SetTextFormattingMode();
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Could not set text formatting: {0}", e);
            }
            // Each unhandled exception in the app domain is shown in a message box titled "Fatal
            // error"; this only reports it, and the process still ends.
            AppDomain.CurrentDomain.UnhandledException += (s, e) => MessageBox.Show(e.ExceptionObject.ToString(), "Fatal error");
        }

        /// <summary>
        /// Looks up TextFormattingMode and TextOptions by name and calls
        /// TextOptions.SetTextFormattingMode(this, Display); each failed lookup logs a warning and
        /// returns, leaving the default rendering.
        /// </summary>
        private void SetTextFormattingMode()
        {
            const string textFormattingModeFullName = "System.Windows.Media.TextFormattingMode";
            const string textOptionsFullName = "System.Windows.Media.TextOptions";
            const string setTextFormattingMode = "SetTextFormattingMode";

            // Assembly.GetType returns null rather than throwing when the name is absent, which is
            // why each lookup is followed by a null check.
            var textFormattingModeType = typeof(UIElement).Assembly.GetType(textFormattingModeFullName);
            if (textFormattingModeType == null)
            {
                Trace.TraceWarning("Could not set text formatting: type '{0}' not found", textFormattingModeFullName);
                return;
            }

            object mode;
            try
            {
                // Enum.Parse throws ArgumentException if the type has no Display member; that case
                // is caught below.
                mode = Enum.Parse(textFormattingModeType, "Display");

            }
            catch (ArgumentException e)
            {
                Trace.TraceWarning("Could not parse text formatting mode '{0}': {1}", textFormattingModeFullName, e);
                return;
            }

            var textOptionsType = typeof(FrameworkElement).Assembly.GetType(textOptionsFullName);

            if (textOptionsType == null)
            {
                Trace.TraceWarning("Could not set text formatting: type '{0}' not found", textOptionsFullName);
                return;
            }

            var setter = textOptionsType.GetMethod(setTextFormattingMode, BindingFlags.Public | BindingFlags.Static);
            if (setter == null)
            {
                Trace.TraceWarning("Could not set text formatting: method '{0}' not found", setTextFormattingMode);
                return;
            }

            // The method is static, so the target is null; an exception thrown by the call itself
            // reaches the constructor's catch.
            setter.Invoke(null, new[] {this, mode});
            Trace.TraceInformation("Successfully set text formatting");
        }

        private void MainStack_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the drag grid as wide as the main stack on every resize.
            DragGrid.Width = e.NewSize.Width;
        }
        
        /// <summary>
        /// Selects the displays kept in the settings; a selection list has no bindable selection.
        /// </summary>
        private void DarkenDisplays_Loaded(object sender, RoutedEventArgs e)
        {
            var chosen = Settings.Default.DarkenDisplays;
            // A null setting selects nothing; otherwise each list item whose Name appears in the
            // saved collection is added to the selection.
            foreach (var display in DarkenDisplaysList.Items.Cast<DisplayDevice>().Where(d => chosen != null && chosen.Contains(d.Name)))
            {
                DarkenDisplaysList.SelectedItems.Add(display);
            }
        }

        private void DarkenDisplays_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Replaces the stored list with the names of the current selection; an empty selection
            // stores an empty list, not null.
            Settings.Default.DarkenDisplays = DarkenDisplaysList.SelectedItems.Cast<DisplayDevice>().Select(d => d.Name).ToList();
        }

        /// <summary>
        /// The drop handlers only forward e.Data; reading the dropped items is left to the view
        /// model.
        /// </summary>
        private void CreateTvShortcut_Drop(object sender, DragEventArgs e)
        {
            ((MainWindowViewModel) DataContext).CreateShortcut(e.Data);
        }

        private void RunOnTv_Drop(object sender, DragEventArgs e)
        {
            ((MainWindowViewModel) DataContext).RunOnTV(e.Data);
        }

        /// <summary>
        /// Shows the file dialog on the application's dispatcher thread and waits for it, so this
        /// can be called from another thread; the local is set inside the lambda and read after
        /// Invoke returns.
        /// </summary>
        [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Threading.Dispatcher.#Invoke(System.Delegate,System.Object[])")]
        private static string GetExecutableFromUser()
        {
            string executable = null;

            Application.Current.Dispatcher.Invoke(
                    new Action(
                        () =>
                            {
                                var dialog = new OpenFileDialog
                                    {
                                        DefaultExt = ".exe", 
                                        Filter = "Executable (.exe)|*.exe|All types(*.*)|*.*",
                                        Title = "Locate the game's executable in your Steam library folder",
                                        CheckFileExists = true,
                                        CheckPathExists = true
                                    };

                                dialog.ShowDialog();
                                // SafeFileName is the chosen file's name without its folder, read
                                // whatever ShowDialog returned.
                                executable = dialog.SafeFileName;
                            }));

            return executable;
        }
    }
}
