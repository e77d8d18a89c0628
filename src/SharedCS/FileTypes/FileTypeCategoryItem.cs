using FileServerFrontEnd.Model;

namespace SharedCS.FileTypes
{
    /// <summary>
    /// One category row of the file-types dialog: its label, its category and whether its
    /// extensions are listed beneath it to be chosen one by one (the Office formats); the other
    /// categories are chosen whole.
    /// </summary>
    public class FileTypeCategoryItem
    {
        public FileTypeCategoryItem(string label, FileTypeCategory category, bool showExtensions)
        {
            Label = label;
            Category = category;
            ShowExtensions = showExtensions;
        }

        public string Label { get; }
        public FileTypeCategory Category { get; }
        public bool ShowExtensions { get; }
    }
}
