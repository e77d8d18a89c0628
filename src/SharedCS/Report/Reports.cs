using System.Collections.Generic;
using System.IO;

namespace SharedCS.Report
{
    /// <summary>
    /// Shows reports (ReportViewer.ViewReport).
    /// </summary>
    public interface IViewReport
    {
    }

    /// <summary>
    /// The kind of saved report. SPACE_REPORT and QUICKSCAN_REPORT are other spellings of
    /// DetailedScan and QuickScan.
    /// </summary>
    public enum ReportType
    {
        DetailedScan,
        QuickScan,
        SPACE_REPORT = DetailedScan,
        QUICKSCAN_REPORT = QuickScan
    }
}

namespace SharedCS.Report.MVPs.Model
{
    /// <summary>
    /// The saved reports and the live optimize report.
    /// </summary>
    public interface IDetailedScanReports
    {
        List<string> GetDetailedScanReportsList();
        string GetDetailedScanReportXML(string reportName);
        TextReader GetOptimizeReportXML();
        void DeleteDetailedScanReports(List<string> reports);
        ReportType ReportType { get; }
    }
}
