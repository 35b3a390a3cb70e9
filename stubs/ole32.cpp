// Stand-in for ole32.dll's CoCreateInstance: makes the stand-ins of the shell's ShellLink and
// InternetShortcut objects and of Core Audio's device enumerator and policy config object. Mono
// loads it as libole32.dll.so from a folder on LD_LIBRARY_PATH.
#include "windows.h"

IUnknown* CreateShellLink();
IUnknown* CreateInternetShortcut();
IUnknown* CreateDeviceEnumerator();
IUnknown* CreatePolicyConfig();

static const GUID CLSID_ShellLink = {0x00021401, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID CLSID_InternetShortcut = {0xFBF23B40, 0xE3F0, 0x101B, {0x84, 0x88, 0x00, 0xAA, 0x00, 0x3E, 0x56, 0xF8}};
static const GUID CLSID_MMDeviceEnumerator = {0xBCDE0395, 0xE52F, 0x467C, {0x8E, 0x3D, 0xC4, 0x57, 0x92, 0x91, 0x69, 0x2E}};
static const GUID CLSID_PolicyConfigVistaClient = {0x294935CE, 0xF637, 0x4E7C, {0xA4, 0x1B, 0xAB, 0x25, 0x54, 0x60, 0xB8, 0x62}};

extern "C" HRESULT CoCreateInstance(const GUID& classId, IUnknown* outer, DWORD context, const GUID& iid, void** object)
{
    IUnknown* created = classId == CLSID_ShellLink                ? CreateShellLink()
                        : classId == CLSID_InternetShortcut        ? CreateInternetShortcut()
                        : classId == CLSID_MMDeviceEnumerator      ? CreateDeviceEnumerator()
                        : classId == CLSID_PolicyConfigVistaClient ? CreatePolicyConfig()
                                                                   : nullptr;
    if (created == nullptr)
    {
        *object = nullptr;
        return (HRESULT)0x80040154; // REGDB_E_CLASSNOTREG
    }
    HRESULT result = created->QueryInterface(iid, object);
    created->Release();
    return result;
}
