using FileServerFrontEnd;

namespace SharedCS.FileTypes
{
    /// <summary>
    /// The notifications the file-types dialog raises to its presenter and delegate.
    /// </summary>
    public static class FileTypesViewEventTypes
    {
        /// <summary>
        /// A category or extension node was ticked or unticked; a category node carries an
        /// ExtensionType with an empty extension.
        /// </summary>
        public delegate void FileTypesEventNotification(ExtensionType type, bool isChecked);
        public delegate void ButtonHandler();
        public delegate void FileTypesDialogCancelledHandler();
        public delegate void FileTypesDlgProfileNameChangedHandler();
        public delegate void FileTypesLimitFilesByDateChangedHandler();
        public delegate void FileTypesImageOlderThanChangedHandler();
    }
}
