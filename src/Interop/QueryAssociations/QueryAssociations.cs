/*
 * Finds, for a file extension, the executable that opens it and its default icon, through the
 * shell association query. Every lookup goes through AssocQueryString, which calls the native
 * function twice: first for the buffer size, then to fill the buffer. When the type is
 * initialized, it queries a random extension to learn which executable the system reports for
 * unregistered types. GetAssociatedExecutable returns null when an extension yields that same
 * executable.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

namespace TVGameLauncherGUI.Interop.QueryAssociations
{
    internal static class QueryAssociations
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static string GetUnknownHandler()
        {
            try
            {
                // A fresh GUID used as an extension is taken to have no association, so the result
                // is the handler reported for unknown types.
                return AssocQueryString(AssocStr.Executable, "." + Guid.NewGuid());
            }
            catch (Exception e)
            {
                Trace.TraceWarning("Cannot determine unknown handler: {0}", e);
                // On failure the empty string is kept, so afterwards only an empty executable
                // matches as unknown.
                return string.Empty;
            }
        }

        private static readonly string s_unknownHandler = GetUnknownHandler();

        public static string GetAssociatedExecutable(string extension)
        {
            string executable = AssocQueryString(AssocStr.Executable, extension);

            // The comparison ignores case. A match means the extension has no real association of
            // its own.
            if (executable.Equals(s_unknownHandler, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return executable;
        }

        public static IconInfo GetAssociatedDefaultIcon(string extension)
        {
            string defaultIconString = AssocQueryString(AssocStr.DefaultIcon, extension);

            // The format is "path" or "path,index"
            int separatorIndex = defaultIconString.LastIndexOf(',');
            if (separatorIndex == -1)
            {
                // No comma means the whole string is the path, with icon index 0.
                return new IconInfo(defaultIconString, 0);
            }

            // Splitting at the last comma keeps commas inside the path: "C:\a,b\app.exe,-101"
            // gives path "C:\a,b\app.exe" and index -101.
            string path = defaultIconString.Substring(0, separatorIndex);
            string indexString = defaultIconString.Substring(separatorIndex + 1);
            int index;
            // A non-numeric tail, such as a path with a comma but no index, throws instead of
            // guessing.
            if (!Int32.TryParse(indexString, out index))
            {
                throw new InvalidOperationException(string.Format(
                                                        CultureInfo.InvariantCulture,
                                                        "Cannot parse icon path (non-integral index '{0}'): {1}",
                                                        indexString,
                                                        defaultIconString));
            }

            return new IconInfo(path, index);
        }

        private static string AssocQueryString(AssocStr association, string extension)
        {
            uint bufferSize = 0;
            uint retVal;

            // The first call passes a null buffer to learn the size. 1 (S_FALSE) is the only
            // result accepted here; anything else throws.
            retVal = NativeMethods.AssocQueryString(AssocF.None, association, extension, null, null, ref bufferSize);
            if (retVal != 1)
            {
                throw new InvalidOperationException(string.Format(
                                                        CultureInfo.InvariantCulture,
                                                        "Could not determine associated string for extension '{0}'. Error determining buffer size: {1}",
                                                        extension,
                                                        retVal));
            }

            // Capacity comes from the size reported by the first call. The second call must return
            // 0 (S_OK) or it throws.
            var returnBuffer = new StringBuilder((int)bufferSize);
            retVal = NativeMethods.AssocQueryString(AssocF.None, association, extension, null, returnBuffer, ref bufferSize);
            if (retVal != 0)
            {
                throw new InvalidOperationException(string.Format(
                                                        CultureInfo.InvariantCulture,
                                                        "Could not determine associated string for extension '{0}'. Error querying string: {1}",
                                                        extension,
                                                        retVal));
            }

            return returnBuffer.ToString();
        }
    }
}
