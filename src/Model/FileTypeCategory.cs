namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// The groups of file extensions shown in the file-types dialog.
    /// </summary>
    public enum FileTypeCategory
    {
        PDF,
        POWERPOINT,
        WORD,
        EXCEL,
        JPEG,
        TIFF,
        PNG
    }

    /// <summary>
    /// Whether a selection holds every known extension (ALL) or only some (CUSTOM).
    /// </summary>
    public enum FileTypeInclusion
    {
        ALL,
        CUSTOM
    }
}
