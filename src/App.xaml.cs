/*
 * Saves the application settings when the application exits, so changed options persist.
 */
using TVGameLauncherGUI.Properties;

namespace TVGameLauncherGUI
{
    public partial class App
    {
        private void Application_Exit(object sender, System.Windows.ExitEventArgs e)
        {
            Settings.Default.Save();
        }
    }
}
