namespace SharedCS
{
    /// <summary>
    /// The state of the main window and the run that decides when a finished scan's report can be
    /// shown.
    /// </summary>
    public interface IApplicationState
    {
        bool MainFormIsInForeground();
        void SetMainFormTaskBarFlashNotificationState(bool start);
        bool StateOKToDisplayReport();
    }
}
