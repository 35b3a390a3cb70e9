// Stand-in for Windows' Core Audio device enumerator (IMMDeviceEnumerator, IMMDeviceCollection,
// IMMDevice, IPropertyStore) and its audio policy config object (IPolicyConfigVista). The
// endpoints come from the device list that the environment variable WINDOWS_STANDIN_DEVICES
// names: a line per endpoint, "endpoint<TAB>id<TAB>state<TAB>flow<TAB>interface friendly name
// <TAB>description<TAB>friendly name", with Windows' DEVICE_STATE bits and EDataFlow values.
// SetDefaultEndpoint writes "id<TAB>role" to the file of that name with ".default" added.
#include "windows.h"

static const GUID IID_IMMDeviceEnumerator = {0xA95664D2, 0x9614, 0x4F35, {0xA7, 0x46, 0xDE, 0x8D, 0xB6, 0x36, 0x17, 0xE6}};
static const GUID IID_IMMDeviceCollection = {0x0BD7A1BE, 0x7A1A, 0x44DB, {0x83, 0x97, 0xCC, 0x53, 0x92, 0x38, 0x7B, 0x5E}};
static const GUID IID_IMMDevice = {0xD666063F, 0x1587, 0x4E43, {0x81, 0xF1, 0xB9, 0x48, 0xE8, 0x07, 0x36, 0x3F}};
static const GUID IID_IPropertyStore = {0x886D8EEB, 0x8CF2, 0x4446, {0x8D, 0x02, 0xCD, 0xBA, 0x1D, 0xBD, 0xCF, 0x99}};
static const GUID IID_IPolicyConfigVista = {0x568B9108, 0x44BF, 0x40B4, {0x90, 0x06, 0x86, 0xAF, 0xE5, 0xB5, 0xA6, 0x20}};

struct PROPERTYKEY
{
    GUID formatId;
    DWORD propertyId;
};

static const GUID DeviceProperties = {0xA45C254E, 0xDF1C, 0x4EFD, {0x80, 0x20, 0x67, 0xD1, 0x46, 0xA8, 0x50, 0xE0}};
static const GUID DeviceInterfaceProperties = {0x026E516E, 0xB814, 0x414B, {0x83, 0xCD, 0x85, 0x6D, 0x6F, 0xEF, 0x48, 0x22}};

struct IPropertyStore : IUnknown
{
    virtual HRESULT GetCount(DWORD* count) = 0;
    virtual HRESULT GetAt(DWORD index, PROPERTYKEY* key) = 0;
    virtual HRESULT GetValue(const PROPERTYKEY& key, PROPVARIANT* value) = 0;
};

struct IMMDevice : IUnknown
{
    virtual HRESULT Activate(const GUID& iid, DWORD context, PROPVARIANT* parameters, void** object) = 0;
    virtual HRESULT OpenPropertyStore(DWORD access, IPropertyStore** store) = 0;
    virtual HRESULT GetId(WCHAR** id) = 0;
};

struct IMMDeviceCollection : IUnknown
{
    virtual HRESULT GetCount(uint32_t* count) = 0;
    virtual HRESULT Item(uint32_t index, IMMDevice** device) = 0;
};

struct IMMDeviceEnumerator : IUnknown
{
    virtual HRESULT EnumAudioEndpoints(int dataFlow, DWORD stateMask, IMMDeviceCollection** devices) = 0;
};

struct IPolicyConfigVista : IUnknown
{
    virtual HRESULT GetMixFormat(const WCHAR*, void**) = 0;
    virtual HRESULT GetDeviceFormat(const WCHAR*, int, void**) = 0;
    virtual HRESULT SetDeviceFormat(const WCHAR*, void*, void*) = 0;
    virtual HRESULT GetProcessingPeriod(const WCHAR*, int, int64_t*, int64_t*) = 0;
    virtual HRESULT SetProcessingPeriod(const WCHAR*, int64_t*) = 0;
    virtual HRESULT GetShareMode(const WCHAR*, void*) = 0;
    virtual HRESULT SetShareMode(const WCHAR*, void*) = 0;
    virtual HRESULT GetPropertyValue(const WCHAR*, const PROPERTYKEY&, PROPVARIANT*) = 0;
    virtual HRESULT SetPropertyValue(const WCHAR*, const PROPERTYKEY&, PROPVARIANT*) = 0;
    virtual HRESULT SetDefaultEndpoint(const WCHAR* deviceId, int role) = 0;
};

// QueryInterface for an object that serves one interface beside IUnknown.
template <class Interface>
static HRESULT QueryOne(Interface* self, const GUID& served, const GUID& iid, void** object)
{
    if (!(iid == IID_IUnknown || iid == served))
    {
        *object = nullptr;
        return E_NOINTERFACE;
    }
    self->AddRef();
    *object = self;
    return S_OK;
}

// An endpoint's line of the device list: id, state, flow and its three names.
typedef std::vector<std::string> Endpoint;

class Device final : public IMMDevice, public IPropertyStore
{
public:
    COM_REFERENCE_COUNT

    explicit Device(const Endpoint& endpoint) : m_endpoint(endpoint)
    {
    }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return iid == IID_IPropertyStore ? QueryOne<IPropertyStore>(this, iid, iid, object)
                                         : QueryOne<IMMDevice>(this, IID_IMMDevice, iid, object);
    }

    HRESULT Activate(const GUID&, DWORD, PROPVARIANT*, void**) override { return E_NOTIMPL; }
    HRESULT GetCount(DWORD*) override { return E_NOTIMPL; }
    HRESULT GetAt(DWORD, PROPERTYKEY*) override { return E_NOTIMPL; }

    HRESULT OpenPropertyStore(DWORD, IPropertyStore** store) override
    {
        AddRef();
        *store = this;
        return S_OK;
    }

    HRESULT GetId(WCHAR** id) override
    {
        *id = NewString(m_endpoint[1]);
        return S_OK;
    }

    // The device's friendly name, its description and its interface's friendly name; any other
    // key is VT_EMPTY.
    HRESULT GetValue(const PROPERTYKEY& key, PROPVARIANT* value) override
    {
        *value = PROPVARIANT();
        int column = key.formatId == DeviceInterfaceProperties && key.propertyId == 2 ? 4
                     : key.formatId == DeviceProperties && key.propertyId == 2        ? 5
                     : key.formatId == DeviceProperties && key.propertyId == 14       ? 6
                                                                                      : 0;
        if (column != 0)
        {
            value->vt = VT_LPWSTR;
            value->pwszVal = NewString(m_endpoint[column]);
        }
        return S_OK;
    }

private:
    Endpoint m_endpoint;
};

class DeviceCollection final : public IMMDeviceCollection
{
public:
    COM_REFERENCE_COUNT

    explicit DeviceCollection(const std::vector<Endpoint>& endpoints) : m_endpoints(endpoints)
    {
    }

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return QueryOne<IMMDeviceCollection>(this, IID_IMMDeviceCollection, iid, object);
    }

    HRESULT GetCount(uint32_t* count) override
    {
        *count = m_endpoints.size();
        return S_OK;
    }

    HRESULT Item(uint32_t index, IMMDevice** device) override
    {
        if (index >= m_endpoints.size())
        {
            *device = nullptr;
            return E_INVALIDARG;
        }
        *device = new Device(m_endpoints[index]);
        return S_OK;
    }

private:
    std::vector<Endpoint> m_endpoints;
};

class DeviceEnumerator final : public IMMDeviceEnumerator
{
public:
    COM_REFERENCE_COUNT

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return QueryOne<IMMDeviceEnumerator>(this, IID_IMMDeviceEnumerator, iid, object);
    }

    // The endpoints of the flow whose state is one of the mask's bits, in the list's order.
    HRESULT EnumAudioEndpoints(int dataFlow, DWORD stateMask, IMMDeviceCollection** devices) override
    {
        std::vector<Endpoint> endpoints;
        for (const Endpoint& row : ReadTable("WINDOWS_STANDIN_DEVICES"))
        {
            if (row.size() > 6 && row[0] == "endpoint" && (strtoul(row[2].c_str(), nullptr, 0) & stateMask) != 0 &&
                atoi(row[3].c_str()) == dataFlow)
            {
                endpoints.push_back(row);
            }
        }
        *devices = new DeviceCollection(endpoints);
        return S_OK;
    }
};

class PolicyConfig final : public IPolicyConfigVista
{
public:
    COM_REFERENCE_COUNT

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        return QueryOne<IPolicyConfigVista>(this, IID_IPolicyConfigVista, iid, object);
    }

    HRESULT GetMixFormat(const WCHAR*, void**) override { return E_NOTIMPL; }
    HRESULT GetDeviceFormat(const WCHAR*, int, void**) override { return E_NOTIMPL; }
    HRESULT SetDeviceFormat(const WCHAR*, void*, void*) override { return E_NOTIMPL; }
    HRESULT GetProcessingPeriod(const WCHAR*, int, int64_t*, int64_t*) override { return E_NOTIMPL; }
    HRESULT SetProcessingPeriod(const WCHAR*, int64_t*) override { return E_NOTIMPL; }
    HRESULT GetShareMode(const WCHAR*, void*) override { return E_NOTIMPL; }
    HRESULT SetShareMode(const WCHAR*, void*) override { return E_NOTIMPL; }
    HRESULT GetPropertyValue(const WCHAR*, const PROPERTYKEY&, PROPVARIANT*) override { return E_NOTIMPL; }
    HRESULT SetPropertyValue(const WCHAR*, const PROPERTYKEY&, PROPVARIANT*) override { return E_NOTIMPL; }

    HRESULT SetDefaultEndpoint(const WCHAR* deviceId, int role) override
    {
        const char* devices = getenv("WINDOWS_STANDIN_DEVICES");
        std::ofstream file(std::string(devices == nullptr ? "" : devices) + ".default");
        file << ToUtf8(deviceId) << '\t' << role << '\n';
        file.close();
        return file.fail() ? E_FAIL : S_OK;
    }
};

IUnknown* CreateDeviceEnumerator()
{
    return new DeviceEnumerator();
}

IUnknown* CreatePolicyConfig()
{
    return new PolicyConfig();
}
