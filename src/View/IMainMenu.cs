namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Interface between the controller in the begin/end scan dialog and the controls in the begin/end scan dialog.
    /// </summary>
    public interface IMainMenu
    {
        /// <summary>
        /// Takes the current registration state as a flag rather than reading it itself.
        /// </summary>
        void UpdateUIForRegisteredState(bool isRegistered);

        /// <summary>
        /// This has to be abstracted at the level of the interface since 
        /// this view is controlled by the DataController its frequently referenced
        /// (e.g. on a timer event) - so when the view is closed and reopened, we need
        /// somewhere to store this fact at a level above the controllers and non-singleton types
        /// </summary>
        void CloseMainView();
    }
}
