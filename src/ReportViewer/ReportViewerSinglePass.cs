namespace SharedCS.Report.MVPs.Presenter
{
    /// <summary>
    /// Saved single-pass reports.
    /// </summary>
    public class ReportViewerSinglePass : ReportViewerBase
    {
    }
}
