/*
 * Read-only snapshot of collector status that status bar and start/stop code can query. It covers
 * service, licence, configuration error, time slot, anti-thrashing, reclaimed sizes, running
 * times, file counts and location selection. It also carries actions that launch error views, show
 * indicators and drive stopwatches. Each next-slot and anti-thrashing moment is exposed both as a
 * nullable DateTime and as separate date and time strings.
 */
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using System;
using System.Collections.Generic;
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Break a dependency chain
    /// </summary>
    public interface IStatusChainHelper
    {
        RCStates RCStatus { get; }

        LicenceModelState LMStates { get; }

        ConfigError RCConfigError { get; }

        bool OptimizationRunningMode { get; }

        bool ContinuousRunning { get; }

        ServiceControllerStatus ServiceControllerStatus { get; }

        bool Registered { get; }

        /// <summary>
        /// Nullable, so callers must handle the case where no next time slot start is available.
        /// </summary>
        Nullable<DateTime> NextTimeSlotStartDateTime { get; }

        string NextTimeSlotStartDate { get; }

        string NextTimeSlotStartTime { get; }

        Nullable<DateTime> NextAntiThrashingEndDateTime { get; }

        string NextAntiThrashingEndDate { get; }

        string NextAntiThrashingEndTime { get; }

        TimeSlotStates TimeSlotState { get; }

        List<string> ReclaimedFilesizes { get; }

        string RunningMode { get; }

        List<string> TotalRunningTimes { get; }

        string StatusDataRunningTimes { get; }

        List<string> FileCounts { get; }

        bool LocationsAreSet { get; }

        int NumLocationsSelected { get; }

        bool SingleLocationSelectedPathExists { get; }

        bool SingleLocationSelectedIsRootPathWithSubfolders { get; }

        bool ActiveRootLocationsSelected { get; }

        bool InactiveRootLocationsSelected { get; }

        bool AllRootLocationsInactive { get; }

        void ShowActivityIndicatorIfNecessary();

        void ShowPausedIndicatorIfNecessary();

        void LaunchBadConfigDataView();

        void LaunchAccessDeniedDataView();

        void LaunchFatalErrorView();

        void ShowServiceStoppedMessage();

        void ShowRunningModeIndicatorIfNecessary();

        /// <summary>
        /// Fully qualified because both the Model and View namespaces imported above declare an
        /// IServiceStatus, and the short name would be ambiguous here.
        /// </summary>
        FileServerFrontEnd.View.IServiceStatus StartStopButtonsView { get; }

        IStatusBar StatusBarView { get; }

        bool PipeError { get; }

        bool Initialising { get; }

        /// <summary>
        /// For progress bar.
        /// </summary>
        bool PauseStatusLoop { get; set; }

        LicenceWaitCountdownTimer CountdownTimer { get; set; }

        /// <summary>
        /// Unlike the matching IStopwatchesUI methods, these take no IStatusChainHelper argument.
        /// </summary>
        void PauseStopwatches();

        void ResyncStopwatches();

        void StartStopwatches();
    }
}
