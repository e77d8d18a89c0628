using FileServerFrontEnd.Model;
using FileServerFrontEnd.Presenter;
using System.ServiceProcess;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// The interface for start-stop buttons and status of the UI
    /// </summary>
    public interface IServiceStatus
    {
        /// <summary>
        /// Enable or disable the start and abort controls.
        /// </summary>
        UIEnableState ServiceRunningState { set; }

        /// <summary>
        /// is the form foreground ?
        /// </summary>
        /// <returns>true for foreground</returns>
        bool IsInForeground();

        /// <summary>
        /// start notification of status by flasing this form on and off under MW
        /// </summary>
        void SetMainFormTaskBarFlashNotificationState(bool start);
    }
}
