namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Dialog for choosing several include folders at once.
    /// </summary>
    public interface IAddMultipleLocations
    {
        bool OKEnabled { set; }

        void ShowView();

        /// <summary>
        /// Callers must handle null as cancel, separate from an empty selection.
        /// </summary>
        string[] GetFolders();  // Returns null if cancelled
    }
}
