namespace TVGameLauncherGUI.Interop.MMDevices
{
    /// <summary>
    /// Immutable id and names of an audio endpoint, in the order of the device's properties:
    /// the interface's friendly name (the adapter), the description ("Speakers") and the friendly
    /// name ("Speakers (adapter)").
    /// </summary>
    public class AudioEndpoint
    {
        public string Id { get; private set; }
        public string InterfaceFriendlyName { get; private set; }
        public string Description { get; private set; }
        public string FriendlyName { get; private set; }

        public AudioEndpoint(string id, string interfaceFriendlyName, string description, string friendlyName)
        {
            Id = id;
            InterfaceFriendlyName = interfaceFriendlyName;
            Description = description;
            FriendlyName = friendlyName;
        }
    }
}
