/*
 * Lists the active audio render endpoints through the Core Audio device enumerator and can make
 * one of them the default by its position in that list. SetDefaultEndpoint enumerates again and
 * picks by index, so an index stays valid only while the set of active devices does not change
 * between calls.
 */
using System.Linq;

namespace TVGameLauncherGUI.Interop.MMDevices
{
    public static class AudioUtil
    {
        public static void SetDefaultEndpoint(int index)
        {
            // ElementAtOrDefault yields null for a negative or too-large index, such as 3 when
            // there are three endpoints. That null becomes ArgumentOutOfRangeException.
            AudioEndpoint endpointToSet = GetAudioEndpoints().ElementAtOrDefault(index);
            if (endpointToSet == null)
            {
                throw new System.ArgumentOutOfRangeException("index");
            }

            var policyConfig = (IPolicyConfigVista)new CPolicyConfigVistaClient();
            // Only the console role is changed.
            policyConfig.SetDefaultEndpoint(endpointToSet.Id, ERole.eConsole);
        }

        public static AudioEndpoint[] GetAudioEndpoints()
        {
            var enumerator = (IMMDeviceEnumerator)new MMDeviceEnumerator();
            IMMDeviceCollection endpointsCollection = enumerator.EnumAudioEndpoints(DataFlow.Render, DeviceStates.Active);

            var endpoints = new AudioEndpoint[endpointsCollection.GetCount()];
            for (int i = 0; i < endpoints.Length; i++)
            {
                // Each endpoint's property store is opened read-only to fetch its three name
                // strings.
                IPropertyStore propertyStorage = endpointsCollection.Item(i).OpenPropertyStore(StorageAccessMode.Read);
                endpoints[i] = new AudioEndpoint(endpointsCollection.Item(i).GetId(),
                                                 propertyStorage.GetValue(PropertyKey.PKEY_DeviceInterface_FriendlyName)
                                                                .pwszVal,
                                                 propertyStorage.GetValue(PropertyKey.PKEY_Device_DeviceDesc).pwszVal,
                                                 propertyStorage.GetValue(PropertyKey.PKEY_Device_FriendlyName).pwszVal);
            }

            return endpoints;
        }
    }
}
