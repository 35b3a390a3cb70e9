// Stand-in for the parts of the Windows headers that the stand-in libraries need: COM's basic
// types and IUnknown, UTF-16 strings as Mono marshals them, and the tab-separated input files that
// a run names through environment variables. Not Windows itself: only what the project calls.
#pragma once

#include <atomic>
#include <codecvt>
#include <cstdint>
#include <cstdlib>
#include <cstring>
#include <fstream>
#include <locale>
#include <sstream>
#include <string>
#include <vector>

typedef int32_t HRESULT;
typedef uint32_t ULONG;
typedef uint32_t DWORD;
typedef int32_t BOOL;
typedef char16_t WCHAR;

const HRESULT S_OK = 0;
const HRESULT S_FALSE = 1;
const HRESULT E_NOTIMPL = (HRESULT)0x80004001;
const HRESULT E_NOINTERFACE = (HRESULT)0x80004002;
const HRESULT E_POINTER = (HRESULT)0x80004003;
const HRESULT E_FAIL = (HRESULT)0x80004005;
const HRESULT E_INVALIDARG = (HRESULT)0x80070057;

struct GUID
{
    uint32_t data1;
    uint16_t data2;
    uint16_t data3;
    uint8_t data4[8];
};

inline bool operator==(const GUID& left, const GUID& right)
{
    return memcmp(&left, &right, sizeof(GUID)) == 0;
}

const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

struct IUnknown
{
    virtual HRESULT QueryInterface(const GUID& iid, void** object) = 0;
    virtual ULONG AddRef() = 0;
    virtual ULONG Release() = 0;
};

// AddRef and Release for a class whose bases are the COM interfaces it serves.
#define COM_REFERENCE_COUNT                                                  \
    std::atomic<ULONG> m_references{1};                                      \
    ULONG AddRef() override { return ++m_references; }                       \
    ULONG Release() override                                                 \
    {                                                                        \
        ULONG left = --m_references;                                         \
        if (left == 0)                                                       \
        {                                                                    \
            delete this;                                                     \
        }                                                                    \
        return left;                                                         \
    }

// A VARIANT-shaped value as IPropertyStorage and IPropertyStore hand it out.
const uint16_t VT_EMPTY = 0;
const uint16_t VT_I4 = 3;
const uint16_t VT_LPWSTR = 31;

struct PROPVARIANT
{
    uint16_t vt;
    uint16_t reserved[3];
    union
    {
        int32_t lVal;
        WCHAR* pwszVal;
        void* pointers[2];
    };
};

inline std::string ToUtf8(const WCHAR* text)
{
    return text == nullptr ? std::string()
                           : std::wstring_convert<std::codecvt_utf8_utf16<char16_t>, char16_t>().to_bytes(text);
}

inline std::u16string ToUtf16(const std::string& text)
{
    return std::wstring_convert<std::codecvt_utf8_utf16<char16_t>, char16_t>().from_bytes(text);
}

// A copy that managed code frees: Mono frees marshalled strings with free().
inline WCHAR* NewString(const std::string& text)
{
    std::u16string wide = ToUtf16(text);
    size_t size = (wide.size() + 1) * sizeof(WCHAR);
    WCHAR* copy = static_cast<WCHAR*>(malloc(size));
    memcpy(copy, wide.c_str(), size);
    return copy;
}

// Copies as much as fits into a caller's buffer of size characters, always terminated.
inline void CopyString(const std::string& text, WCHAR* buffer, int size)
{
    if (size <= 0)
    {
        return;
    }
    std::u16string wide = ToUtf16(text).substr(0, size - 1);
    memcpy(buffer, wide.c_str(), (wide.size() + 1) * sizeof(WCHAR));
}

// The rows of the tab-separated file that the environment variable names; none when it is unset.
inline std::vector<std::vector<std::string>> ReadTable(const char* variable)
{
    std::vector<std::vector<std::string>> rows;
    const char* path = getenv(variable);
    std::ifstream file(path == nullptr ? "" : path);
    std::string line;
    while (std::getline(file, line))
    {
        std::vector<std::string> row;
        std::istringstream fields(line);
        std::string field;
        while (std::getline(fields, field, '\t'))
        {
            row.push_back(field);
        }
        rows.push_back(row);
    }
    return rows;
}

const GUID IID_IPersistFile = {0x0000010B, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};

// IPersistFile up to Save; GetClassID and IsDirty hold their slots.
struct IPersistFile : IUnknown
{
    virtual HRESULT GetClassID(GUID* classId) = 0;
    virtual HRESULT IsDirty() = 0;
    virtual HRESULT Load(const WCHAR* fileName, DWORD mode) = 0;
    virtual HRESULT Save(const WCHAR* fileName, BOOL remember) = 0;
};
