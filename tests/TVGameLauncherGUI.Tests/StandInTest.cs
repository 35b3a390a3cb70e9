using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using TVGameLauncherGUI.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TVGameLauncherGUI.Tests
{
    /// <summary>
    /// Points the Windows stand-in under stubs/ at this run's input: its association list (a type
    /// that a program opens, ones whose default icon is read, and the "open with" handler of
    /// every unknown type) and its device list, which a test writes. Files a test makes outside
    /// its own folder are deleted after it.
    /// </summary>
    public abstract class StandInTest : IDisposable
    {
        protected static readonly string Folder =
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "TVGameLauncherGUI.Tests-" + Guid.NewGuid())).FullName;

        protected static readonly string DeviceList = Path.Combine(Folder, "devices.tsv");

        /// <summary>
        /// Where ShortcutCreator expects the launcher: beside the process's executable, which is
        /// mono here.
        /// </summary>
        protected static readonly string LauncherPath =
            Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "TVGameLauncher.exe");

        private readonly List<string> m_madeFiles = new List<string>();

        static StandInTest()
        {
            string associations = Path.Combine(Folder, "associations.tsv");
            File.WriteAllLines(associations, new[]
                {
                    "*\t/windows/OpenWith.exe\t/windows/unknown.ico",
                    ".txt\t/programs/editor/editor.exe\t/programs/editor/text.ico,3",
                    ".pathonly\t/programs/viewer.exe\t/icons/viewer.ico",
                    ".commapath\t/programs/viewer.exe\t/icons/a,b.dll,-3",
                    ".badindex\t/programs/viewer.exe\t/icons/c.dll,first"
                });
            Environment.SetEnvironmentVariable("WINDOWS_STANDIN_ASSOCIATIONS", associations);
            Environment.SetEnvironmentVariable("WINDOWS_STANDIN_DEVICES", DeviceList);
        }

        public void Dispose()
        {
            m_madeFiles.ForEach(File.Delete);
        }

        /// <summary>
        /// The path of a file that the test makes, or that the code under test makes for it,
        /// deleted after the test.
        /// </summary>
        protected string MadeFile(string path)
        {
            m_madeFiles.Add(path);
            return path;
        }

        protected static void SetSettings(string monitor, string tv, string speakers, string hdmi, bool keepAwake, List<string> darkenDisplays)
        {
            Settings.Default.Monitor = monitor;
            Settings.Default.TV = tv;
            Settings.Default.Speakers = speakers;
            Settings.Default.Hdmi = hdmi;
            Settings.Default.KeepAwake = keepAwake;
            Settings.Default.DarkenDisplays = darkenDisplays;
        }
    }
}
