using System.Collections.Generic;

namespace FileServerFrontEnd
{
    /// <summary>
    /// A file-types profile as it is sent to and read from the service (the counterpart of
    /// SettingsPersistencyProfile). Flags and the image age are kept as text.
    /// </summary>
    public class FileTypesPersistencyProfile
    {
        public string Name;
        public string UniqueIdStr;
        public string IncludeReadOnly;
        public string IncludeFilesInZip;
        public string ImgOptOlderThan;
        public List<string> ExtensionTypes;
        public string Version;

        public FileTypesPersistencyProfile(string name, string uniqueIdStr, string includeReadOnly, string includeFilesInZip,
                                           string imgOptOlderThan, List<string> extensionTypes, string version)
        {
            Name = name;
            UniqueIdStr = uniqueIdStr;
            IncludeReadOnly = includeReadOnly;
            IncludeFilesInZip = includeFilesInZip;
            ImgOptOlderThan = imgOptOlderThan;
            ExtensionTypes = extensionTypes;
            Version = version;
        }
    }
}
