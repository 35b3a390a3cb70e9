// Stand-in for the Windows shell's InternetShortcut object: IPersistFile.Load reads a .url file
// (INI text, its [InternetShortcut] section), and IUniformResourceLocatorW and the internet
// shortcut property set (FMTID_Intshcut, through IPropertySetStorage and IPropertyStorage) answer
// from it. Only reading is stood in for.
#include <algorithm>
#include <map>
#include "windows.h"

static const GUID IID_IUniformResourceLocatorW = {0xCABB0DA0, 0xDA57, 0x11CF, {0x99, 0x74, 0x00, 0x20, 0xAF, 0xD7, 0x97, 0x62}};
static const GUID IID_IPropertySetStorage = {0x0000013A, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IPropertyStorage = {0x00000138, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID FMTID_Intshcut = {0x000214A0, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

struct IUniformResourceLocatorW : IUnknown
{
    virtual HRESULT SetURL(const WCHAR* url, DWORD flags) = 0;
    virtual HRESULT GetURL(WCHAR** url) = 0;
};

struct IPropertyStorage;

struct IPropertySetStorage : IUnknown
{
    virtual HRESULT Create(const GUID& formatId, const GUID* classId, DWORD flags, DWORD mode, IPropertyStorage** storage) = 0;
    virtual HRESULT Open(const GUID& formatId, DWORD mode, IPropertyStorage** storage) = 0;
};

const ULONG PRSPEC_PROPID = 1;

struct PROPSPEC
{
    ULONG kind;
    union
    {
        ULONG propertyId;
        WCHAR* name;
    };
};

struct IPropertyStorage : IUnknown
{
    virtual HRESULT ReadMultiple(ULONG count, const PROPSPEC* specs, PROPVARIANT* values) = 0;
};

static std::string Lower(std::string text)
{
    std::transform(text.begin(), text.end(), text.begin(), ::tolower);
    return text;
}

class InternetShortcut final : public IPersistFile, public IUniformResourceLocatorW, public IPropertySetStorage, public IPropertyStorage
{
public:
    COM_REFERENCE_COUNT

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (iid == IID_IUnknown || iid == IID_IPersistFile)
        {
            *object = static_cast<IPersistFile*>(this);
        }
        else if (iid == IID_IUniformResourceLocatorW)
        {
            *object = static_cast<IUniformResourceLocatorW*>(this);
        }
        else if (iid == IID_IPropertySetStorage)
        {
            *object = static_cast<IPropertySetStorage*>(this);
        }
        else if (iid == IID_IPropertyStorage)
        {
            *object = static_cast<IPropertyStorage*>(this);
        }
        else
        {
            *object = nullptr;
            return E_NOINTERFACE;
        }
        AddRef();
        return S_OK;
    }

    HRESULT GetClassID(GUID*) override { return E_NOTIMPL; }
    HRESULT IsDirty() override { return E_NOTIMPL; }
    HRESULT Save(const WCHAR*, BOOL) override { return E_NOTIMPL; }
    HRESULT SetURL(const WCHAR*, DWORD) override { return E_NOTIMPL; }
    HRESULT Create(const GUID&, const GUID*, DWORD, DWORD, IPropertyStorage**) override { return E_NOTIMPL; }

    // Keeps the keys of the [InternetShortcut] section, lower-cased, as Windows reads them
    // without regard to case.
    HRESULT Load(const WCHAR* fileName, DWORD) override
    {
        std::ifstream file(ToUtf8(fileName));
        if (!file)
        {
            return E_FAIL;
        }
        std::string line;
        std::string section;
        while (std::getline(file, line))
        {
            line.erase(line.find_last_not_of("\r\n") + 1);
            size_t separator = line.find('=');
            if (!line.empty() && line[0] == '[')
            {
                section = Lower(line);
            }
            else if (section == "[internetshortcut]" && separator != std::string::npos)
            {
                m_values[Lower(line.substr(0, separator))] = line.substr(separator + 1);
            }
        }
        return S_OK;
    }

    HRESULT GetURL(WCHAR** url) override
    {
        *url = m_values.count("url") == 0 ? nullptr : NewString(m_values["url"]);
        return *url == nullptr ? S_FALSE : S_OK;
    }

    HRESULT Open(const GUID& formatId, DWORD, IPropertyStorage** storage) override
    {
        if (!(formatId == FMTID_Intshcut))
        {
            *storage = nullptr;
            return (HRESULT)0x80030002; // STG_E_FILENOTFOUND
        }
        AddRef();
        *storage = this;
        return S_OK;
    }

    // A property that the file does not hold is VT_EMPTY; S_FALSE when none is there.
    HRESULT ReadMultiple(ULONG count, const PROPSPEC* specs, PROPVARIANT* values) override
    {
        HRESULT result = S_FALSE;
        for (ULONG i = 0; i < count; i++)
        {
            values[i] = PROPVARIANT();
            std::string key = specs[i].kind == PRSPEC_PROPID ? KeyOf(specs[i].propertyId) : std::string();
            if (key.empty() || m_values.count(key) == 0)
            {
                continue;
            }
            if (key == "iconindex")
            {
                values[i].vt = VT_I4;
                values[i].lVal = atoi(m_values[key].c_str());
            }
            else
            {
                values[i].vt = VT_LPWSTR;
                values[i].pwszVal = NewString(m_values[key]);
            }
            result = S_OK;
        }
        return result;
    }

private:
    std::map<std::string, std::string> m_values;

    // The key in the file of each property id of FMTID_Intshcut that is read.
    static std::string KeyOf(ULONG propertyId)
    {
        switch (propertyId)
        {
        case 5: return "workingdirectory";
        case 8: return "iconindex";
        case 9: return "iconfile";
        case 12: return "description";
        case 13: return "comment";
        default: return std::string();
        }
    }
};

IUnknown* CreateInternetShortcut()
{
    return static_cast<IPersistFile*>(new InternetShortcut());
}
