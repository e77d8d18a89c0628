namespace SharedCS.Report.MVPs.Presenter
{
    /// <summary>
    /// The live (optimize) report of the current run.
    /// </summary>
    public class ReportViewerLiveReport : ReportViewerBase
    {
    }
}
