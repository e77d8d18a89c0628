/*
 * Contract for the current-run and total stopwatches, which take status from an IStatusChainHelper
 * when starting or resyncing and report elapsed times as strings.
 */
namespace FileServerFrontEnd
{
    public interface IStopwatchesUI
    {
        void StartStopwatches(bool forceResync, IStatusChainHelper statusData);

        void PauseStopwatches();

        void StartWithResyncOrContinue(bool forceResyncCurrentStopwatch, IStatusChainHelper statusData);

        void ResyncStopwatches(IStatusChainHelper statusData);

        string CurrentElapsedTime();

        string TotalElapsedTime();

        void PauseTotalAndResetCurrent();
    }
}
