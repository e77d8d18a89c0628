namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Values are implicit from 0, so member order defines the numbers.
    /// </summary>
    public enum RCStates
    {
        Initializing,       // Initializing loading for example config information.
        Ready,              // Ready to scan .
        FatalError,         // AFatal error has occurred such as config is invalid
        WaitSchedule,       // WaitsSchedule time to optimize again.
        /// <summary>
        /// Keep this member in place; removing it would change the numeric value of Optimizing.
        /// </summary>
        ScanningDeprecated, // Deprecated. This state was used in the MVP predecessor QuickScanPlus. But we dont seem to need it.
        Optimizing          // Optimizing is continuous scanning & optimizing files continuously.
    }
}
