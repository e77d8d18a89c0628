using FileServerFrontEnd.Model;
using SharedCS.ScanCompletion;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Data structure for reading status and updating status bar and menu items -> also UpdateView in RC_Presenter
    /// </summary>
    public struct ServiceStatusData
    {
        /// <summary>
        /// As a struct, a default instance has RCStates.Initializing, PERPETUAL, ConfigError.None,
        /// TSS_RUNNING, false flags and null strings. Copies are independent, so writes to a copy
        /// do not reach the original.
        /// </summary>
        public RCStates RCStatus;                        // Remote Collector status.
        public LicenceModelState LMState;               // Licence validity state.
        public ConfigError RCConfigError;               // Has configuration mismatch error.
        public bool OptimizationRunningMode;            // If this collector is operating in optimization mode.
        public bool Registered;                         // Does this instance know that it's registered.
        /// <summary>
        /// Only a start time string is carried here, whereas the status helper exposes the date and
        /// the time separately.
        /// </summary>
        public string NextTimeSlotStartTimeStr;         // What's next time slot start time in string format.
        public string NextAntiThrashingEndDateTimeStr;  // What's next antithrashing end time in string format.
        public TimeSlotStates TimeSlotState;            // Is it in the time slot state or not.
        public string ReclaimedFileSizesStr;            // File sizes reclaimed (before/after)  formatted as a single string.
        public string TotalRunningTimesStr;             // Total times being reported as <Reading>/sec in string format.
        public string FileCountsStr;                    // File counts reported as <Supported/Total/Unsupported> formatted as a single string.
        public bool PipeError;                          // Is there a pipe error e.g. if we cannot connect to service.
        public DetailedScanCompleteStatus DetailedScanComplete;  // Is the current detailed scan complete and why
    }
}
