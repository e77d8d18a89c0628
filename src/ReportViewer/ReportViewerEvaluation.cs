namespace SharedCS.Report.MVPs.Presenter
{
    /// <summary>
    /// Saved evaluation reports.
    /// </summary>
    public class ReportViewerEvaluation : ReportViewerBase
    {
    }
}
