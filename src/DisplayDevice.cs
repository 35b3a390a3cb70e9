/*
 * Immutable pair of a display device's name and friendly name, both set once by the constructor.
 */
namespace TVGameLauncherGUI
{
    public class DisplayDevice
    {
        public string Name { get; private set; }
        public string FriendlyName { get; private set; }

        public DisplayDevice(string name, string friendlyName)
        {
            Name = name;
            FriendlyName = friendlyName;
        }
    }
}
