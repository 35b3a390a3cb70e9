/*
 * Reads an Internet shortcut file through COM. The constructor loads the file into a native
 * shortcut object through IPersistFile, then keeps two views of it: a URL locator and the property
 * storage opened for a fixed format ID. Url asks the locator for the link text and parses it into
 * a Uri. Every other property reads one value by id with a single-element ReadMultiple call. The
 * same storage is held under two interface types, so string values and integer values each land in
 * a variant buffer of matching layout. Nothing is cached, so each property access queries the COM
 * object again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TVGameLauncherGUI.Interop.Common;

namespace TVGameLauncherGUI.Interop.InternetShortcut
{
    public class InternetShortcutManaged
    {
        /// <summary>
        /// The file is loaded before any interface is queried, so the URL and the property set come
        /// from its contents.
        /// </summary>
        public InternetShortcutManaged(String path)
        {
            var internetShortcutNative = new InternetShortcutNative();
            ((IPersistFile)internetShortcutNative).Load(path, 0);
            m_uniformResourceLocator = (IUniformResourceLocatorW)internetShortcutNative;

            var propertySetStorage = (IPropertySetStorage)internetShortcutNative;
            // Open writes the storage for this format ID into the field; every property read below
            // depends on it.
            propertySetStorage.Open(ref s_fmtidIntshcut, 0, out m_propertyStorage);
            // The same storage object, cast to a second interface whose ReadMultiple takes
            // integer-variant buffers; only ReadIntProperty uses it.
            m_propertyStorageInt = (IPropertyStorageInt)m_propertyStorage;
        }

        public Uri Url
        {
            get
            {
                System.Text.StringBuilder sb;
                m_uniformResourceLocator.GetUrl(out sb);
                // Uri(string) throws if the stored text is not an absolute URI.
                return new Uri(sb.ToString());
            }
        }

        public String IconFile { get { return ReadStringProperty(IntshcutPropId.PID_IS_ICONFILE); } }
        public int IconIndex { get { return ReadIntProperty(IntshcutPropId.PID_IS_ICONINDEX); } }
        public String Name { get { return ReadStringProperty(IntshcutPropId.PID_IS_NAME); } }
        public String WorkingDirectory { get { return ReadStringProperty(IntshcutPropId.PID_IS_WORKINGDIR); } }
        public String Description { get { return ReadStringProperty(IntshcutPropId.PID_IS_DESCRIPTION); } }
        public String Comment { get { return ReadStringProperty(IntshcutPropId.PID_IS_COMMENT); } }

        /// <summary>
        /// Passes one property spec that selects by id and a one-element buffer. ReadMultiple fills
        /// buffer[0], and its string field is returned.
        /// </summary>
        private string ReadStringProperty(IntshcutPropId id)
        {
            var buffer = new PropertyVariantString[]
                             {
                                 default(PropertyVariantString)
                             };

            m_propertyStorage.ReadMultiple(1,
                                           new PropertySpec[]
                                                 {
                                                     new PropertySpec
                                                         {
                                                             kind = PropertySpecKind.PropId,
                                                             data = new PropertySpecData
                                                                        {
                                                                            propertyId = id
                                                                        }
                                                         }
                                                 },
                                           buffer);

            return buffer[0].pwszVal;
        }

        /// <summary>
        /// Same pattern as ReadStringProperty, but through the integer-typed storage view,
        /// returning the filled variant's integer field.
        /// </summary>
        private int ReadIntProperty(IntshcutPropId id)
        {
            var buffer = new PropertyVariantInt[]
                             {
                                 default(PropertyVariantInt)
                             };

            m_propertyStorageInt.ReadMultiple(1,
                                              new PropertySpec[]
                                                    {
                                                        new PropertySpec
                                                            {
                                                                kind = PropertySpecKind.PropId,
                                                                data = new PropertySpecData
                                                                           {
                                                                               propertyId = id
                                                                           }
                                                            }
                                                    },
                                              buffer);

            return buffer[0].lVal;
        }

        private readonly IUniformResourceLocatorW m_uniformResourceLocator;
        private readonly IPropertyStorage m_propertyStorage;
        private readonly IPropertyStorageInt m_propertyStorageInt;

        /// <summary>
        /// Format ID of the Internet shortcut property set opened in the constructor. It is not
        /// readonly because it is passed by ref to Open.
        /// </summary>
        private static Guid s_fmtidIntshcut = new Guid(
          0x000214A0, 0x0000, 0x0000, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46);
    }
}
