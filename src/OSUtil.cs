/*
 * Two small helpers: one starts a thread in a single-threaded apartment, as COM-based UI and
 * clipboard work needs, and the other builds a unique temp file path with a chosen extension.
 */
using System;
using System.IO;
using System.Threading;

namespace TVGameLauncherGUI
{
    public static class OSUtil
    {
        public static void SpawnStaThread(ParameterizedThreadStart parameterizedThreadStart)
        {
            var thread = new Thread(parameterizedThreadStart);
            // The apartment state has to be set before Start; it can't be changed afterwards.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static string GetTempFilePathWithExtension(String extension)
        {
            var path = Path.GetTempPath();
            var fileName = Guid.NewGuid().ToString();
            // For extension "lnk" this gives "<guid>.lnk" in the temp folder; no file is created.
            path = Path.Combine(path, Path.ChangeExtension(fileName, extension));

            return path;
        }
    }
}
