/*
 * Builds Windows shortcuts that start TVGameLauncher.exe from this program's folder, with a
 * command line describing what to launch plus the audio, display and wake options held by the
 * instance. Each public method reads a source (an existing .lnk, an internet shortcut, an
 * executable or a shell file) into an icon and description plus a target, turns the target into
 * launcher arguments, and saves the new shortcut through MakeShortcut. Executable targets become
 * -e with optional -a and -w; URL and shell-file targets become -l, with -e naming the executable.
 * AddSharedArgs then appends the same option flags to both forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TVGameLauncherGUI.Interop.InternetShortcut;
using TVGameLauncherGUI.Interop.ShellLink;

namespace TVGameLauncherGUI
{
    /// <summary>
    /// Holds options fixed at construction; null options and a false KeepAwake are left off the
    /// generated command line.
    /// </summary>
    class ShortcutCreator
    {
        private const string TVGameLauncherExecutable = "TVGameLauncher.exe";

        public string Speakers { get; private set; }

        public string Hdmi { get; private set; }

        public string Monitor { get; private set; }

        public string TV { get; private set; }

        /// <summary>
        /// Display names joined with ':' into the -d value; an empty list still emits -d with an
        /// empty string.
        /// </summary>
        public IList<string> DarkenDisplays { get; private set; }

        public bool KeepAwake { get; private set; }

        /// <summary>
        /// The list is kept by reference, so later changes to it show in shortcuts made afterwards.
        /// </summary>
        public ShortcutCreator(string monitor, string tv, string speakers, string hdmi, bool keepAwake, IList<string> darkenDisplays)
        {
            DarkenDisplays = darkenDisplays;
            KeepAwake = keepAwake;
            TV = tv;
            Hdmi = hdmi;
            Speakers = speakers;
            Monitor = monitor;
        }

        /// <summary>
        /// Carries the existing shortcut's target, arguments and working directory into -e, -a and
        /// -w, and keeps its icon and description.
        /// </summary>
        public void MakeShortcutFromLnk(string lnkFile, string newShortcutPath)
        {
            string path, args, workingDir;
            ShellShortcutInfo shortcutInfo = ParseLnkFile(lnkFile, out path, out args, out workingDir);
            string computedArgs = GenerateExecutionArgs(path, args, workingDir);
            MakeShortcut(newShortcutPath, shortcutInfo, computedArgs);
        }

        /// <summary>
        /// The internet shortcut's URL becomes the -l target and the given executable the -e value.
        /// </summary>
        public void MakeShortcutFromUrl(string urlFile, string executable, string newShortcutPath)
        {
            string workingDir;
            Uri url;
            ShellShortcutInfo shortcutInfo = ParseUrlFile(urlFile, out url, out workingDir);
            string computedArgs = GenerateLaunchArgs(url.ToString(), workingDir, executable);
            MakeShortcut(newShortcutPath, shortcutInfo, computedArgs);
        }

        /// <summary>
        /// The executable itself supplies the icon at index 0, its name without extension is the
        /// description, and its folder is the working directory.
        /// </summary>
        public void MakeShortcutFromExecutable(string executablePath, string newShortcutPath)
        {
            var shortcutInfo = new ShellShortcutInfo(executablePath, 0, Path.GetFileNameWithoutExtension(executablePath));
            string computedArgs = GenerateExecutionArgs(executablePath, string.Empty, Path.GetDirectoryName(executablePath));
            MakeShortcut(newShortcutPath, shortcutInfo, computedArgs);
        }

        /// <summary>
        /// The shell file is the -l target and its folder the working directory, while only the
        /// executable's file name, without its folder, reaches -e.
        /// </summary>
        public void MakeShortcutFromShellFile(string shellFile, string executablePath, string iconPath, int iconIndex, string newShortcutPath)
        {
            var shortcutInfo = new ShellShortcutInfo(iconPath, iconIndex, Path.GetFileNameWithoutExtension(shellFile));
            string computedArgs = GenerateLaunchArgs(shellFile, Path.GetDirectoryName(shellFile), Path.GetFileName(executablePath));
            MakeShortcut(newShortcutPath, shortcutInfo, computedArgs);
        }

        /// <summary>
        /// Any failure while reading the shortcut is rethrown as ArgumentException naming the file,
        /// with the original as the inner exception.
        /// </summary>
        private static ShellShortcutInfo ParseLnkFile(string existingShortcut, out string path, out string args, out string workingDir)
        {
            try
            {
                var shellShortcut = new ShellShortcut(existingShortcut);
                path = shellShortcut.Path;
                args = shellShortcut.Arguments;
                workingDir = shellShortcut.WorkingDirectory;
                // The working directory is kept without a trailing backslash.
                workingDir = workingDir == null ? null : workingDir.TrimEnd('\\');

                return ShellShortcutInfo.FromShellShortcut(shellShortcut);
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                                                                    "Cannot parse shortcut file {0}", existingShortcut), e);
            }
        }

        /// <summary>
        /// Errors here are not wrapped as in ParseLnkFile. The description is "Description
        /// (Comment)"; for example a description of Game with an empty comment gives "Game ()".
        /// </summary>
        private static ShellShortcutInfo ParseUrlFile(string existingShortcut, out Uri url, out string workingDir)
        {
            var internetShortcut = new InternetShortcutManaged(existingShortcut);
            url = internetShortcut.Url;
            workingDir = internetShortcut.WorkingDirectory;

            return new ShellShortcutInfo(internetShortcut.IconFile, internetShortcut.IconIndex,
                                                string.Format(CultureInfo.InvariantCulture, "{0} ({1})", internetShortcut.Description, internetShortcut.Comment));
        }

        /// <summary>
        /// Points the new shortcut at TVGameLauncher.exe in the running process's folder, with that
        /// folder as working directory; any save error becomes InvalidOperationException naming the
        /// shortcut path.
        /// </summary>
        private static void MakeShortcut(string shortcutPath, ShellShortcutInfo shortcutInfo, string computedArgs)
        {
            string selfPath = Process.GetCurrentProcess().MainModule.FileName;
            string selfDir = Path.GetDirectoryName(selfPath);
            Trace.Assert(selfDir != null, "Cannot extract working directory");

            string launcherPath = Path.Combine(selfDir, TVGameLauncherExecutable);

            try
            {
                new ShellShortcut(shortcutPath)
                    {
                        Path = launcherPath,
                        WorkingDirectory = selfDir,
                        Arguments = computedArgs,
                        IconPath = shortcutInfo.IconPath,
                        IconIndex = shortcutInfo.IconIndex,
                        Description = shortcutInfo.Description
                    }.Save();
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Error generating shortcut at {0}", shortcutPath), e);
            }
        }

        /// <summary>
        /// For example, path C:\G\game.exe, args "-x 1" and working directory C:\G give -e
        /// "C:\G\game.exe" -a "-x 1" -w "C:\G", followed by the shared flags; empty args or
        /// directory are left out.
        /// </summary>
        private string GenerateExecutionArgs(string path, string args, string workingDir)
        {
            var sb = new StringBuilder();
            // The arguments and the working directory may hold quotes or end with a backslash, so
            // Quote escapes them; the other values are wrapped in plain quotes.
            sb.AppendFormat("-e \"{0}\"", path);
            if (!string.IsNullOrEmpty(args))
            {
                sb.AppendFormat(" -a {0}", Quote(args));
            }
            if (!string.IsNullOrEmpty(workingDir))
            {
                sb.AppendFormat(" -w {0}", Quote(workingDir));
            }

            AddSharedArgs(sb);
            return sb.ToString();
        }

        /// <summary>
        /// For example, URL U, executable game.exe and directory C:\G give -l "U" -e "game.exe" -w
        /// "C:\G"; only the directory goes through Quote.
        /// </summary>
        private string GenerateLaunchArgs(string launchUri, string workingDir, string executable)
        {
            var sb = new StringBuilder();
            sb.AppendFormat("-l \"{0}\"", launchUri);
            sb.AppendFormat(" -e \"{0}\"", executable);
            if (!string.IsNullOrEmpty(workingDir))
            {
                sb.AppendFormat(" -w {0}", Quote(workingDir));
            }

            AddSharedArgs(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Wraps a value in quotes for the launcher's command line, which is split by Windows'
        /// rules: a quote inside is escaped, and the backslashes before it or before the closing
        /// quote are doubled.
        /// </summary>
        private static string Quote(string value)
        {
            // The inner replace doubles backslashes before each quote and escapes the quote, the
            // outer one doubles trailing backslashes: a"b becomes "a\"b", C:\G\ becomes "C:\G\\",
            // and x\" becomes "x\\\"".
            return "\"" + Regex.Replace(Regex.Replace(value, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"";
        }

        /// <summary>
        /// Flags are appended in the fixed order -k, -s, -h, -m, -t, -d, each value in plain quotes
        /// without escaping; for example, KeepAwake with TV "T1" and displays A and B gives -k -t
        /// "T1" -d "A:B".
        /// </summary>
        private void AddSharedArgs(StringBuilder sb)
        {
            if (KeepAwake)
            {
                sb.Append(" -k");
            }
            if (Speakers != null)
            {
                sb.AppendFormat(" -s \"{0}\"", Speakers);
            }
            if (Hdmi != null)
            {
                sb.AppendFormat(" -h \"{0}\"", Hdmi);
            }
            if (Monitor != null)
            {
                sb.AppendFormat(" -m \"{0}\"", Monitor);
            }
            if (TV != null)
            {
                sb.AppendFormat(" -t \"{0}\"", TV);
            }
            if (DarkenDisplays != null)
            {
                sb.AppendFormat(" -d \"{0}\"", string.Join(":", DarkenDisplays.ToArray()));
            }
        }
    }
}
