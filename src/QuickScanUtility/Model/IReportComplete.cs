namespace QuickScanUtility.Model
{
    /// <summary>
    /// PersistedReports sets this flag after it writes a report; callers reset it once they have
    /// consumed the report.
    /// </summary>
    public interface IReportComplete
    {
        /// <summary>
        /// Refers to the state of the detailed scan report.
        /// </summary>
        /// <returns></returns>
        bool ReportCompleteFlag();

        /// <summary>
        /// Set to false once the report has been generated.
        /// </summary>
        void ResetReportCompleteFlag();
    }
}
