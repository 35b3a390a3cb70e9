/*
 * Immutable icon location: a file path plus the index of the icon within that file.
 */
namespace TVGameLauncherGUI.Interop.QueryAssociations
{
    internal class IconInfo
    {
        public string Path { get; private set; }
        public int Index { get; private set; }

        public IconInfo(string path, int index)
        {
            Path = path;
            Index = index;
        }
    }
}
