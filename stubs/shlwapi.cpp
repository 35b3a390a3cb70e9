// Stand-in for shlwapi.dll's AssocQueryStringW, for the two strings the project asks: a type's
// executable and its default icon. They come from the association list that the environment
// variable WINDOWS_STANDIN_ASSOCIATIONS names: a line per extension, "extension<TAB>executable
// <TAB>default icon". The line whose extension is "*" answers for every extension not listed, as
// Windows answers with its "open with" handler for an unknown type. Mono loads it as
// libshlwapi.dll.so from a folder on LD_LIBRARY_PATH.
#include <strings.h>
#include "windows.h"

const int ASSOCSTR_EXECUTABLE = 2;
const int ASSOCSTR_DEFAULTICON = 15;
const HRESULT HRESULT_NO_ASSOCIATION = (HRESULT)0x80070483;

// Without an output buffer, gives the size in characters with S_FALSE, as Windows does.
extern "C" HRESULT AssocQueryStringW(DWORD, int str, const WCHAR* association, const WCHAR*, WCHAR* output, DWORD* outputSize)
{
    int column = str == ASSOCSTR_EXECUTABLE ? 1 : str == ASSOCSTR_DEFAULTICON ? 2 : 0;
    if (column == 0)
    {
        return E_INVALIDARG;
    }

    std::string extension = ToUtf8(association);
    const std::vector<std::string>* found = nullptr;
    std::vector<std::vector<std::string>> rows = ReadTable("WINDOWS_STANDIN_ASSOCIATIONS");
    for (const std::vector<std::string>& row : rows)
    {
        if (row.size() > 2 && (strcasecmp(row[0].c_str(), extension.c_str()) == 0 || (row[0] == "*" && found == nullptr)))
        {
            found = &row;
        }
    }
    if (found == nullptr)
    {
        return HRESULT_NO_ASSOCIATION;
    }

    std::u16string value = ToUtf16((*found)[column]);
    DWORD size = value.size() + 1;
    if (output == nullptr)
    {
        *outputSize = size;
        return S_FALSE;
    }
    if (*outputSize < size)
    {
        return E_POINTER;
    }
    memcpy(output, value.c_str(), size * sizeof(WCHAR));
    *outputSize = size;
    return S_OK;
}
