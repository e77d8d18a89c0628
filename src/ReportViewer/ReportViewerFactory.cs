using System.Collections.Generic;

namespace SharedCS.Report.MVPs.Presenter
{
    /// <summary>
    /// The report viewers that a reports list offers: the evaluation list gets the live and
    /// evaluation viewers, the single-pass list the single-pass viewer.
    /// </summary>
    public class ReportViewerFactory
    {
        private readonly List<ReportViewerBase> _viewers = new List<ReportViewerBase>();

        public void AddReportViewer(ReportViewerBase viewer)
        {
            _viewers.Add(viewer);
        }
    }
}
