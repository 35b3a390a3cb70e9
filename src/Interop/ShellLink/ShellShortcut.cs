using System;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace TVGameLauncherGUI.Interop.ShellLink
{
    /// <summary>
    /// A shell shortcut (.lnk) at a path, read and written through the shell's ShellLink object.
    /// An existing file is loaded; Save writes the fields to the path.
    /// </summary>
    public class ShellShortcut
    {
        /// <summary>
        /// The size, in characters, of the buffers that the strings are read into (INFOTIPSIZE).
        /// </summary>
        private const int BufferSize = 1024;

        private readonly string m_linkPath;
        private readonly IShellLinkW m_shellLink = (IShellLinkW)new ShellLinkNative();

        public ShellShortcut(string linkPath)
        {
            m_linkPath = linkPath;
            if (File.Exists(linkPath))
            {
                // Mode 0 opens the file read-only.
                ((IPersistFile)m_shellLink).Load(linkPath, 0);
            }
        }

        public string Path
        {
            get { return ReadString(buffer => m_shellLink.GetPath(buffer, buffer.Capacity, IntPtr.Zero, 0)); }
            set { m_shellLink.SetPath(value); }
        }

        public string Arguments
        {
            get { return ReadString(buffer => m_shellLink.GetArguments(buffer, buffer.Capacity)); }
            set { m_shellLink.SetArguments(value); }
        }

        public string WorkingDirectory
        {
            get { return ReadString(buffer => m_shellLink.GetWorkingDirectory(buffer, buffer.Capacity)); }
            set { m_shellLink.SetWorkingDirectory(value); }
        }

        public string Description
        {
            get { return ReadString(buffer => m_shellLink.GetDescription(buffer, buffer.Capacity)); }
            set { m_shellLink.SetDescription(value); }
        }

        /// <summary>
        /// The icon's path and index are set together, so each setter keeps the other's value.
        /// </summary>
        public string IconPath
        {
            get
            {
                int iconIndex;
                return ReadString(buffer => m_shellLink.GetIconLocation(buffer, buffer.Capacity, out iconIndex));
            }
            set { m_shellLink.SetIconLocation(value, IconIndex); }
        }

        public int IconIndex
        {
            get
            {
                int iconIndex = 0;
                ReadString(buffer => m_shellLink.GetIconLocation(buffer, buffer.Capacity, out iconIndex));
                return iconIndex;
            }
            set { m_shellLink.SetIconLocation(IconPath, value); }
        }

        public void Save()
        {
            ((IPersistFile)m_shellLink).Save(m_linkPath, true);
        }

        private static string ReadString(Action<StringBuilder> read)
        {
            var buffer = new StringBuilder(BufferSize);
            read(buffer);
            return buffer.ToString();
        }
    }
}
