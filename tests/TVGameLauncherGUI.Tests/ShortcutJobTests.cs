using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TVGameLauncherGUI.Interop.ShellLink;
using Xunit;

namespace TVGameLauncherGUI.Tests
{
    /// <summary>
    /// Each drop job through MainWindowViewModel's file handling, which the STA worker runs.
    /// </summary>
    public class ShortcutJobTests : StandInTest
    {
        private const string SettingsFlags =
            " -k -s \"0\" -h \"1\" -m \"\\\\.\\DISPLAY1\" -t \"\\\\.\\DISPLAY2\" -d \"\\\\.\\DISPLAY1:\\\\.\\DISPLAY3\"";

        private readonly List<string> m_messages = new List<string>();
        private string m_pickedExecutable = "game.exe";

        public ShortcutJobTests()
        {
            SetSettings(@"\\.\DISPLAY1", @"\\.\DISPLAY2", "0", "1", true, new List<string> { @"\\.\DISPLAY1", @"\\.\DISPLAY3" });
        }

        [Fact]
        public void DroppedLnkGivesDesktopShortcutStartingLauncherWithItsTarget()
        {
            string game = "Game " + Guid.NewGuid();
            string lnk = Path.Combine(Folder, game + ".lnk");
            new ShellShortcut(lnk)
                {
                    Path = @"C:\Games\Game\game.exe",
                    Arguments = @"-windowed -config ""C:\Games\Game\game.cfg""",
                    WorkingDirectory = @"C:\Games\Game\",
                    IconPath = @"C:\Games\Game\game.ico",
                    IconIndex = 2,
                    Description = "The game"
                }.Save();

            ShellShortcut made = Drop(lnk, DesktopShortcut(game));

            Assert.Equal(LauncherPath, made.Path);
            Assert.Equal(Path.GetDirectoryName(LauncherPath), made.WorkingDirectory);
            Assert.Equal(@"-e ""C:\Games\Game\game.exe"" -a ""-windowed -config \""C:\Games\Game\game.cfg\"""" -w ""C:\Games\Game""" + SettingsFlags, made.Arguments);
            Assert.Equal(@"C:\Games\Game\game.ico", made.IconPath);
            Assert.Equal(2, made.IconIndex);
            Assert.Equal("The game", made.Description);
        }

        [Fact]
        public void DroppedUrlGivesShortcutWithPickedExecutableUnlessPickerIsCancelled()
        {
            string game = "Game " + Guid.NewGuid();
            string url = Path.Combine(Folder, game + ".url");
            File.WriteAllText(url, "[InternetShortcut]\r\nURL=steam://rungameid/220\r\nWorkingDirectory=/games\r\n" +
                                   "IconFile=/games/game.ico\r\nIconIndex=1\r\nDescription=Game\r\nComment=Play online\r\n");

            ShellShortcut made = Drop(url, DesktopShortcut(game));

            Assert.Equal(LauncherPath, made.Path);
            Assert.Equal(@"-l ""steam://rungameid/220"" -e ""game.exe"" -w ""/games""" + SettingsFlags, made.Arguments);
            Assert.Equal("/games/game.ico", made.IconPath);
            Assert.Equal(1, made.IconIndex);
            Assert.Equal("Game (Play online)", made.Description);

            File.Delete(DesktopShortcut(game));
            m_pickedExecutable = string.Empty;
            NewViewModel().MakeShortcuts(new[] { url }, false);

            Assert.False(File.Exists(DesktopShortcut(game)));
            Assert.Empty(m_messages);
        }

        [Fact]
        public void DroppedExeGivesShortcutWithItsFolderAndIcon()
        {
            string game = "Game " + Guid.NewGuid();
            string exe = Path.Combine(Folder, game + ".exe");

            ShellShortcut made = Drop(exe, DesktopShortcut(game));

            Assert.Equal(string.Format(@"-e ""{0}"" -w ""{1}""", exe, Folder) + SettingsFlags, made.Arguments);
            Assert.Equal(exe, made.IconPath);
            Assert.Equal(0, made.IconIndex);
            Assert.Equal(game, made.Description);
        }

        [Fact]
        public void DroppedFileGivesShortcutThroughItsTypesProgramUnlessNoneOpensIt()
        {
            string save = "Save " + Guid.NewGuid();
            string file = Path.Combine(Folder, save + ".txt");

            ShellShortcut made = Drop(file, DesktopShortcut(save));

            Assert.Equal(string.Format(@"-l ""{0}"" -e ""editor.exe"" -w ""{1}""", file, Folder) + SettingsFlags, made.Arguments);
            Assert.Equal("/programs/editor/text.ico", made.IconPath);
            Assert.Equal(3, made.IconIndex);
            Assert.Equal(save, made.Description);

            string other = "Other " + Guid.NewGuid();
            NewViewModel().MakeShortcuts(new[] { Path.Combine(Folder, other + ".unknowntype") }, false);

            Assert.False(File.Exists(DesktopShortcut(other)));
            Assert.Contains(".unknowntype", Assert.Single(m_messages));
        }

        /// <summary>
        /// The launcher that the shortcut starts is replaced for the test by a script that writes
        /// down its arguments, one a line.
        /// </summary>
        [Fact]
        public void RunOnTvMakesShortcutInTempFolderAndStartsIt()
        {
            Assert.False(File.Exists(LauncherPath), "A launcher is already installed at " + LauncherPath);
            string launched = Path.Combine(Folder, "launched.txt");
            File.WriteAllText(MadeFile(LauncherPath), "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + launched + ".part'\nmv '" + launched + ".part' '" + launched + "'\n");
            Process.Start("chmod", "+x \"" + LauncherPath + "\"").WaitForExit();
            string exe = Path.Combine(Folder, "Game " + Guid.NewGuid() + ".exe");
            string[] before = Directory.GetFiles(Path.GetTempPath(), "*.lnk");

            NewViewModel().MakeShortcuts(new[] { exe }, true);

            Assert.Empty(m_messages);
            string shortcut = MadeFile(Assert.Single(Directory.GetFiles(Path.GetTempPath(), "*.lnk").Except(before)));
            string arguments = string.Format(@"-e ""{0}"" -w ""{1}""", exe, Folder) + SettingsFlags;
            Assert.Equal(arguments, new ShellShortcut(shortcut).Arguments);
            for (int wait = 0; wait < 100 && !File.Exists(launched); wait++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(new[] { "-e", exe, "-w", Folder, "-k", "-s", "0", "-h", "1", "-m", @"\\.\DISPLAY1", "-t", @"\\.\DISPLAY2", "-d", @"\\.\DISPLAY1:\\.\DISPLAY3" },
                         File.ReadAllLines(launched));
        }

        private MainWindowViewModel NewViewModel()
        {
            return new MainWindowViewModel(12, (text, caption) => m_messages.Add(text), () => m_pickedExecutable);
        }

        /// <summary>
        /// Drops the file on "Create TV shortcut" and reads the shortcut made at the given path.
        /// </summary>
        private ShellShortcut Drop(string file, string shortcutPath)
        {
            NewViewModel().MakeShortcuts(new[] { file }, false);

            Assert.Empty(m_messages);
            Assert.True(File.Exists(shortcutPath));
            return new ShellShortcut(shortcutPath);
        }

        private string DesktopShortcut(string name)
        {
            string desktop = Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)).FullName;
            return MadeFile(Path.Combine(desktop, name + " (TV).lnk"));
        }
    }
}
