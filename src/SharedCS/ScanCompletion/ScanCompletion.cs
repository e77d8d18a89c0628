using FileServerFrontEnd;

namespace SharedCS.ScanCompletion
{
    /// <summary>
    /// How the last detailed scan ended, as the service reports it. SCAN_COMPLETE is another
    /// spelling of COMPLETE.
    /// </summary>
    public enum DetailedScanCompleteStatus
    {
        NOSCANYET = 0,
        COMPLETE = 1,
        NOFILES = 2,
        NOACCESS = 3,
        SCAN_COMPLETE = COMPLETE
    }

    /// <summary>
    /// The detailed-scan-complete flag and the notification of each status update.
    /// </summary>
    public interface IScanFinaliser
    {
        DetailedScanCompleteStatus DetailedScanCompleteFlag();
        void ResetDetailedScanCompleteFlag();
        void AddStateNotifierDelegate(SharedEvents.StateNotifierDelegate stateNotifier);
        void RemoveStateNotifierDelegate(SharedEvents.StateNotifierDelegate stateNotifier);
    }

    /// <summary>
    /// The summary of a finished scan's counts.
    /// </summary>
    public interface IScanCounts
    {
        string SummaryMessageText { get; }
    }
}
