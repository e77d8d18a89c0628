namespace FileServerFrontEnd
{
    //
    //This interface exists to break a dependency chain
    //
    public interface IStatusBarButtonClickHandler
    {
        /// <summary>
        /// Invoked for the status bar error button, with the main dialog passed on each call.
        /// </summary>
        void ButtonClicked(MainDialog parent);
    }
}
