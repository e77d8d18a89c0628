namespace ReportViewer
{
    /// <summary>
    /// The version of the program that wrote a detailed scan report, as the report's Misc section
    /// records it. Empty when the report names none.
    /// </summary>
    public class DetailedScanReportVersion
    {
        public DetailedScanReportVersion(string version)
        {
            Version = version ?? string.Empty;
        }

        public string Version { get; private set; }
    }
}
