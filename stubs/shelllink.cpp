// Stand-in for the Windows shell's ShellLink object (IShellLinkW and IPersistFile). It keeps a
// shortcut's fields and saves them as a small sh script with its run bit: the fields stand in
// "#Name=value" lines that Load reads back, and running the script starts the target with the
// arguments in the working directory, as Windows does when a .lnk is started. Not the .lnk format.
#include <map>
#include <sys/stat.h>
#include "windows.h"

static const GUID IID_IShellLinkW = {0x000214F9, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

// IShellLinkW in vtable order.
struct IShellLinkW : IUnknown
{
    virtual HRESULT GetPath(WCHAR* file, int size, void* findData, DWORD flags) = 0;
    virtual HRESULT GetIDList(void** idList) = 0;
    virtual HRESULT SetIDList(const void* idList) = 0;
    virtual HRESULT GetDescription(WCHAR* description, int size) = 0;
    virtual HRESULT SetDescription(const WCHAR* description) = 0;
    virtual HRESULT GetWorkingDirectory(WCHAR* directory, int size) = 0;
    virtual HRESULT SetWorkingDirectory(const WCHAR* directory) = 0;
    virtual HRESULT GetArguments(WCHAR* arguments, int size) = 0;
    virtual HRESULT SetArguments(const WCHAR* arguments) = 0;
    virtual HRESULT GetHotkey(uint16_t* hotkey) = 0;
    virtual HRESULT SetHotkey(uint16_t hotkey) = 0;
    virtual HRESULT GetShowCmd(int* showCmd) = 0;
    virtual HRESULT SetShowCmd(int showCmd) = 0;
    virtual HRESULT GetIconLocation(WCHAR* iconPath, int size, int* iconIndex) = 0;
    virtual HRESULT SetIconLocation(const WCHAR* iconPath, int iconIndex) = 0;
    virtual HRESULT SetRelativePath(const WCHAR* relativePath, DWORD reserved) = 0;
    virtual HRESULT Resolve(void* window, DWORD flags) = 0;
    virtual HRESULT SetPath(const WCHAR* file) = 0;
};

// Splits a command line into arguments by the rules of Windows' CommandLineToArgvW: blanks
// separate arguments outside double quotes, and backslashes escape only the quotes they precede.
static std::vector<std::string> SplitArguments(const std::string& commandLine)
{
    std::vector<std::string> arguments;
    std::string current;
    bool inArgument = false;
    bool inQuotes = false;
    size_t backslashes = 0;
    for (char c : commandLine)
    {
        if (c == '\\')
        {
            ++backslashes;
            inArgument = true;
            continue;
        }
        if (c == '"')
        {
            current.append(backslashes / 2, '\\');
            if (backslashes % 2 == 1)
            {
                current += '"';
            }
            else
            {
                inQuotes = !inQuotes;
            }
            backslashes = 0;
            inArgument = true;
            continue;
        }
        current.append(backslashes, '\\');
        backslashes = 0;
        if ((c == ' ' || c == '\t') && !inQuotes)
        {
            if (inArgument)
            {
                arguments.push_back(current);
                current.clear();
                inArgument = false;
            }
            continue;
        }
        current += c;
        inArgument = true;
    }
    current.append(backslashes, '\\');
    if (inArgument)
    {
        arguments.push_back(current);
    }
    return arguments;
}

// Quotes a word for sh.
static std::string Quote(const std::string& word)
{
    std::string quoted = "'";
    for (char c : word)
    {
        quoted += c == '\'' ? std::string("'\\''") : std::string(1, c);
    }
    return quoted + "'";
}

class ShellLink final : public IShellLinkW, public IPersistFile
{
public:
    COM_REFERENCE_COUNT

    HRESULT QueryInterface(const GUID& iid, void** object) override
    {
        if (iid == IID_IUnknown || iid == IID_IShellLinkW)
        {
            *object = static_cast<IShellLinkW*>(this);
        }
        else if (iid == IID_IPersistFile)
        {
            *object = static_cast<IPersistFile*>(this);
        }
        else
        {
            *object = nullptr;
            return E_NOINTERFACE;
        }
        AddRef();
        return S_OK;
    }

    HRESULT GetPath(WCHAR* file, int size, void*, DWORD) override { return Get("Path", file, size); }
    HRESULT SetPath(const WCHAR* file) override { return Set("Path", file); }
    HRESULT GetDescription(WCHAR* description, int size) override { return Get("Description", description, size); }
    HRESULT SetDescription(const WCHAR* description) override { return Set("Description", description); }
    HRESULT GetWorkingDirectory(WCHAR* directory, int size) override { return Get("WorkingDirectory", directory, size); }
    HRESULT SetWorkingDirectory(const WCHAR* directory) override { return Set("WorkingDirectory", directory); }
    HRESULT GetArguments(WCHAR* arguments, int size) override { return Get("Arguments", arguments, size); }
    HRESULT SetArguments(const WCHAR* arguments) override { return Set("Arguments", arguments); }

    HRESULT GetIconLocation(WCHAR* iconPath, int size, int* iconIndex) override
    {
        *iconIndex = atoi(m_fields["IconIndex"].c_str());
        return Get("IconLocation", iconPath, size);
    }

    HRESULT SetIconLocation(const WCHAR* iconPath, int iconIndex) override
    {
        m_fields["IconIndex"] = std::to_string(iconIndex);
        return Set("IconLocation", iconPath);
    }

    HRESULT GetIDList(void**) override { return E_NOTIMPL; }
    HRESULT SetIDList(const void*) override { return E_NOTIMPL; }
    HRESULT GetHotkey(uint16_t*) override { return E_NOTIMPL; }
    HRESULT SetHotkey(uint16_t) override { return E_NOTIMPL; }
    HRESULT GetShowCmd(int*) override { return E_NOTIMPL; }
    HRESULT SetShowCmd(int) override { return E_NOTIMPL; }
    HRESULT SetRelativePath(const WCHAR*, DWORD) override { return E_NOTIMPL; }
    HRESULT Resolve(void*, DWORD) override { return E_NOTIMPL; }
    HRESULT GetClassID(GUID*) override { return E_NOTIMPL; }
    HRESULT IsDirty() override { return E_NOTIMPL; }

    // Fails on a file that this stand-in did not save.
    HRESULT Load(const WCHAR* fileName, DWORD) override
    {
        std::ifstream file(ToUtf8(fileName));
        std::string line;
        if (!std::getline(file, line) || line != "#!/bin/sh")
        {
            return E_FAIL;
        }
        while (std::getline(file, line) && line[0] == '#')
        {
            size_t separator = line.find('=');
            if (separator != std::string::npos)
            {
                m_fields[line.substr(1, separator - 1)] = line.substr(separator + 1);
            }
        }
        return S_OK;
    }

    HRESULT Save(const WCHAR* fileName, BOOL) override
    {
        std::string path = ToUtf8(fileName);
        std::ofstream file(path);
        file << "#!/bin/sh\n";
        for (const auto& field : m_fields)
        {
            file << '#' << field.first << '=' << field.second << '\n';
        }
        if (!m_fields["WorkingDirectory"].empty())
        {
            file << "cd " << Quote(m_fields["WorkingDirectory"]) << "\n";
        }
        file << "exec " << Quote(m_fields["Path"]);
        for (const std::string& argument : SplitArguments(m_fields["Arguments"]))
        {
            file << ' ' << Quote(argument);
        }
        file << '\n';
        file.close();
        return file.fail() || chmod(path.c_str(), 0755) != 0 ? E_FAIL : S_OK;
    }

private:
    std::map<std::string, std::string> m_fields;

    HRESULT Get(const char* name, WCHAR* buffer, int size)
    {
        CopyString(m_fields[name], buffer, size);
        return S_OK;
    }

    HRESULT Set(const char* name, const WCHAR* value)
    {
        m_fields[name] = ToUtf8(value);
        return S_OK;
    }
};

IUnknown* CreateShellLink()
{
    return static_cast<IShellLinkW*>(new ShellLink());
}
