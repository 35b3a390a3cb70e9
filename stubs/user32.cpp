// Stand-in for user32.dll's EnumDisplayDevicesW. A display and the monitor on it come from the
// device list that the environment variable WINDOWS_STANDIN_DEVICES names: a line per display,
// "display<TAB>device name<TAB>monitor name". Asked for a listed display's device 0, it fills in
// DeviceString with the monitor's name; for anything else it returns FALSE. Mono loads it as
// libuser32.dll.so from a folder on LD_LIBRARY_PATH.
#include "windows.h"

struct DISPLAY_DEVICEW
{
    DWORD cb;
    WCHAR DeviceName[32];
    WCHAR DeviceString[128];
    DWORD StateFlags;
    WCHAR DeviceID[128];
    WCHAR DeviceKey[128];
};

extern "C" BOOL EnumDisplayDevicesW(const WCHAR* device, DWORD deviceIndex, DISPLAY_DEVICEW* displayDevice, DWORD)
{
    std::string name = ToUtf8(device);
    for (const std::vector<std::string>& row : ReadTable("WINDOWS_STANDIN_DEVICES"))
    {
        if (deviceIndex == 0 && row.size() > 2 && row[0] == "display" && row[1] == name)
        {
            CopyString(row[2], displayDevice->DeviceString, 128);
            return 1;
        }
    }
    return 0;
}
