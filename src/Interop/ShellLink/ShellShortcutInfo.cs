/*
 * Holds a shortcut's icon location and description, set directly or copied from a ShellShortcut.
 */
using System;

namespace TVGameLauncherGUI.Interop.ShellLink
{
    public class ShellShortcutInfo
    {
        public string IconPath { get; private set; }

        public int IconIndex { get; private set; }

        public string Description { get; private set; }

        public ShellShortcutInfo(string iconPath, int iconIndex, string description)
        {
            IconPath = iconPath;
            IconIndex = iconIndex;
            Description = description;
        }

        /// <summary>
        /// Throws on null. When the shortcut's IconPath is null or empty, its Path is used with the
        /// same IconIndex. For example, an empty IconPath with index 2 yields Path and 2.
        /// </summary>
        public static ShellShortcutInfo FromShellShortcut(ShellShortcut shortcut)
        {
            if (shortcut == null)
            {
                throw new ArgumentNullException("shortcut");
            }

            string path = shortcut.IconPath;
            if (string.IsNullOrEmpty(path))
            {
                path = shortcut.Path;
            }

            return new ShellShortcutInfo(path, shortcut.IconIndex, shortcut.Description);
        }
    }
}
