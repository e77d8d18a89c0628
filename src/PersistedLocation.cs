using System;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Type which mirrors the CPersist data: 
    /// < file path, profile table key, filetype table key >
    /// (The UI may be in use that is explicitly aware of the CPersist.)
    /// Has it's own unique file so as to be referenceable in both the model and
    /// the view
    /// </summary>
    public class PersistedLocation
    {
        public String Path;
        public String SettingsProfIdStr;
        public String FiletypesProfIdStr;
        /// <summary>
        /// False once the user has set the location inactive; the service keeps the flag. Data
        /// without it reads as active.
        /// </summary>
        public bool IsActive = true;

        public PersistedLocation()
        {
            Path = "";
            SettingsProfIdStr = "";
            FiletypesProfIdStr = "";
        }
        public PersistedLocation(String path, String settingsProfId, String filetypesProfId)
        {
            Path = path;
            SettingsProfIdStr = settingsProfId;
            FiletypesProfIdStr = filetypesProfId;
        }

        /// <summary>
        /// Instances of a derived type never equal a base instance, because the exact runtime types
        /// must match. The three strings are compared ordinally, including case.
        /// </summary>
        public override bool Equals(Object o)
        {
            // inheritted this default behaviour...
            if (o == null || GetType() != o.GetType())
            {
                return false;
            }
            if (ReferenceEquals(this, o))
            {
                return true;
            }

            PersistedLocation loc = o as PersistedLocation;
            return (loc != null ) &&
                (loc.Path == Path) &&
                (loc.SettingsProfIdStr == SettingsProfIdStr) &&
                (loc.FiletypesProfIdStr == FiletypesProfIdStr);
        }

        /// <summary>
        /// Hash uses Path alone. Equal objects share Path, so this agrees with Equals. Locations
        /// that differ only in profile ids share a bucket. A null Path throws here.
        /// </summary>
        public override int GetHashCode()
        {
            return Path.GetHashCode();
        }
    }
}
