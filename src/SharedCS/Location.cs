using System;
using FileServerFrontEnd;

namespace SharedCS
{
    /// <summary>
    /// One folder rule of the locations list: an included root folder, or an include or exclude
    /// rule on one of its sub-folders, with the profile ids it uses (null ids mean the default
    /// profile) and whether it is active.
    /// </summary>
    public class Location : IComparable<Location>
    {
        /// <summary>
        /// The kind of rule. ROOT, Include and Exclude are other spellings of RootFolderPath,
        /// InclSubfolderRule and ExclSubfolderRule.
        /// </summary>
        public enum RuleType
        {
            NONE,
            RootFolderPath,
            InclSubfolderRule,
            ExclSubfolderRule,
            ROOT = RootFolderPath,
            Include = InclSubfolderRule,
            Exclude = ExclSubfolderRule
        }

        public Location(string path, UniqueProfileID settingsProfId, UniqueProfileID filetypesProfId, RuleType type)
            : this(path, settingsProfId, filetypesProfId, type, true)
        {
        }

        public Location(string path, UniqueProfileID settingsProfId, UniqueProfileID filetypesProfId, RuleType type, bool isActive)
        {
            Path = path;
            SettingsProfID = settingsProfId;
            FiletypesProfID = filetypesProfId;
            FolderType = type;
            IsActive = isActive;
        }

        public string Path { get; set; }
        public UniqueProfileID SettingsProfID { get; set; }
        public UniqueProfileID FiletypesProfID { get; set; }
        public RuleType FolderType { get; set; }
        public bool IsActive { get; set; }

        public bool IsIncludedPath
        {
            get { return FolderType != RuleType.ExclSubfolderRule; }
        }

        /// <summary>
        /// Orders by path, folder by folder and ignoring case, so that a folder comes straight
        /// before its sub-folders. Only identical paths compare equal.
        /// </summary>
        public int CompareTo(Location other)
        {
            if (other == null)
                return 1;
            string[] a = Path.Split('\\', '/');
            string[] b = other.Path.Split('\\', '/');
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
            {
                int c = StringComparer.OrdinalIgnoreCase.Compare(a[i], b[i]);
                if (c != 0)
                    return c;
            }
            if (a.Length != b.Length)
                return a.Length.CompareTo(b.Length);
            return string.CompareOrdinal(Path, other.Path);
        }

        public bool Equals(Location other)
        {
            return other != null && CompareTo(other) == 0 && FolderType == other.FolderType;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Location);
        }

        public override int GetHashCode()
        {
            return Path.GetHashCode();
        }
    }
}
