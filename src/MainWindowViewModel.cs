using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using TVGameLauncherGUI.Interop.Display;
using TVGameLauncherGUI.Interop.MMDevices;
using TVGameLauncherGUI.Interop.QueryAssociations;
using TVGameLauncherGUI.Properties;

namespace TVGameLauncherGUI
{
    /// <summary>
    /// Makes the shortcuts for the files dropped on the main window and supplies the lists that
    /// the settings are chosen from. It holds no WPF object, so that it does not depend on the
    /// window.
    /// </summary>
    public class MainWindowViewModel
    {
        private readonly Action<string, string> m_showMessage;
        private readonly Func<string> m_getExecutableFromUser;
        private DisplayDevice[] m_displays;
        private AudioEndpoint[] m_audioEndpoints;

        /// <summary>
        /// The font size is for layout sizes that must follow the window's text; the window's
        /// layout has none, so it is not kept. showMessage takes a text and a caption;
        /// getExecutableFromUser returns the file name of the chosen executable, or an empty name
        /// when the user cancels.
        /// </summary>
        public MainWindowViewModel(double fontSize, Action<string, string> showMessage, Func<string> getExecutableFromUser)
        {
            m_showMessage = showMessage;
            m_getExecutableFromUser = getExecutableFromUser;
        }

        /// <summary>
        /// The screens' displays, each with the name of the monitor on it; read once.
        /// </summary>
        public DisplayDevice[] Displays
        {
            get
            {
                return m_displays ?? (m_displays = System.Windows.Forms.Screen.AllScreens
                    .Select(screen => new DisplayDevice(screen.DeviceName, DisplayUtil.GetDeviceString(screen.DeviceName)))
                    .ToArray());
            }
        }

        /// <summary>
        /// The active render endpoints, in the order whose index AudioUtil.SetDefaultEndpoint
        /// takes; read once.
        /// </summary>
        public AudioEndpoint[] AudioEndpoints
        {
            get { return m_audioEndpoints ?? (m_audioEndpoints = AudioUtil.GetAudioEndpoints()); }
        }

        public void CreateShortcut(IDataObject data)
        {
            var files = (string[])data.GetData(DataFormats.FileDrop);
            OSUtil.SpawnStaThread(state => MakeShortcuts(files, false));
        }

        public void RunOnTV(IDataObject data)
        {
            var files = (string[])data.GetData(DataFormats.FileDrop);
            OSUtil.SpawnStaThread(state => MakeShortcuts(files, true));
        }

        /// <summary>
        /// Runs on the STA worker. Each file gets a shortcut on the desktop named "file (TV).lnk",
        /// or, to run on the TV, one in the temp folder that is started at once. An error is shown
        /// through the message callback and ends the work on the remaining files.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal void MakeShortcuts(IEnumerable<string> files, bool runOnTV)
        {
            try
            {
                Settings settings = Settings.Default;
                var shortcutCreator = new ShortcutCreator(settings.Monitor, settings.TV, settings.Speakers, settings.Hdmi,
                                                          settings.KeepAwake, settings.DarkenDisplays);
                string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                foreach (string file in files)
                {
                    string shortcutPath = runOnTV
                                              ? OSUtil.GetTempFilePathWithExtension(".lnk")
                                              : Path.Combine(desktop, Path.GetFileNameWithoutExtension(file) + " (TV).lnk");
                    if (MakeShortcut(shortcutCreator, file, shortcutPath) && runOnTV)
                    {
                        Process.Start(shortcutPath);
                    }
                }
            }
            catch (Exception e)
            {
                m_showMessage(e.ToString(), "Error");
            }
        }

        /// <summary>
        /// Returns false when the file gets no shortcut: the user cancelled the executable picker,
        /// or no program opens the file's type.
        /// </summary>
        private bool MakeShortcut(ShortcutCreator shortcutCreator, string file, string shortcutPath)
        {
            string extension = Path.GetExtension(file);
            switch (extension.ToUpperInvariant())
            {
                case ".LNK":
                    shortcutCreator.MakeShortcutFromLnk(file, shortcutPath);
                    return true;
                case ".URL":
                    string executable = m_getExecutableFromUser();
                    if (string.IsNullOrEmpty(executable))
                    {
                        return false;
                    }
                    shortcutCreator.MakeShortcutFromUrl(file, executable, shortcutPath);
                    return true;
                case ".EXE":
                    shortcutCreator.MakeShortcutFromExecutable(file, shortcutPath);
                    return true;
            }

            string associatedExecutable = QueryAssociations.GetAssociatedExecutable(extension);
            if (associatedExecutable == null)
            {
                m_showMessage(string.Format(CultureInfo.InvariantCulture, "No program opens {0} files, so {1} gets no shortcut.",
                                            extension, file),
                              "No TV shortcut");
                return false;
            }

            IconInfo icon = QueryAssociations.GetAssociatedDefaultIcon(extension);
            shortcutCreator.MakeShortcutFromShellFile(file, associatedExecutable, icon.Path, icon.Index, shortcutPath);
            return true;
        }
    }
}
