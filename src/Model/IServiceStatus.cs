using System.ServiceProcess;
using SharedCS.ScanCompletion;


namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Model between RC Presenter and its view controls
    /// </summary>
    public interface IServiceStatus
    {
        void Connect();
        void ReconnectFromUI();
        void Start();
        void Pause();
        void Abort();

        /*
         * Call this to resume scanning after the antithrashing time has expired. This will not clear antithrashing.
         */
        void ContinueIfPaused();

        RCStates GetRCStates();

        bool PipeError();

        /// <summary>
        /// Uses the standard ServiceProcess status values, such as Running, Stopped and Paused.
        /// </summary>
        ServiceControllerStatus ServiceControllerStatus { get; }

        bool IsPausePending();

        void ResetDetailedScanCompleteFlag();

        bool Initialising();

        bool ScanFoundFiles();

        bool GetFirstOptimizationWarningShown();

        void SetFirstOptimizationWarningShown(bool warningShown);

        /// <summary>
        /// The data is a struct returned through out, so the caller holds a copy; later changes
        /// need another call.
        /// </summary>
        void UpdateStatusData(out FileServerFrontEnd.Presenter.ServiceStatusData ssData);

        void ResetCurrentRunWithAbort();

        bool IsServiceConfiguredAsLocalSystem { get; }

        string GetDatabasePath();
    }
}
