namespace SharedCS.Report.MVPs.Presenter
{
    /// <summary>
    /// One kind of report that a reports list can open.
    /// </summary>
    public abstract class ReportViewerBase
    {
    }
}
