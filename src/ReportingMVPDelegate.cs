using SharedCS;
using SharedCS.Report.MVPs.Presenter;
using FileServerFrontEnd.Presenter;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Lazily builds two independent dialog-and-presenter pairs over one shared report model: one
    /// for evaluation reports, whose factory holds live and evaluation viewers, and one for
    /// single-pass reports with a single-pass viewer. Each public entry point first runs its setup
    /// method and then forwards the call to that pair's presenter. The pairs are kept in fields, so
    /// later calls reuse the same dialog and presenter rather than building new ones.
    /// </summary>
    class ReportingMVPDelegate
    {
        private SharedCS.Report.MVPs.Model.IDetailedScanReports _iModel;

        private ManageReportsDlg _manageReportsDlg = null;
        private ManageReports _manageReportsPresenter = null;

        private ManageReportsDlg _manageSinglePassReportsDlg = null;
        private ManageReports _manageSinglePassReportsPresenter = null;

        private void SetupFSReportsMVP()
        {
            // The dialog is created before the presenter because the presenter takes it as its
            // view.
            if(_manageReportsDlg == null)
            {
                _manageReportsDlg = new ManageReportsDlg(Properties.Resources.ManageFSEEvalReportsTitle,
                    Properties.Resources.ManageFSEEvalReportsNoReportsLabel);
            }
            // Events are wired only inside this block, which runs once per presenter, so repeated
            // calls never subscribe a handler twice and a dialog opened many times raises each
            // event once.
            if( _manageReportsPresenter == null)
            {
                ReportViewerFactory viewerFactory = new ReportViewerFactory();
                viewerFactory.AddReportViewer(new ReportViewerLiveReport());
                viewerFactory.AddReportViewer(new ReportViewerEvaluation());

                // A new ViewReport is built for each pair, so the two presenters share only the
                // model.
                _manageReportsPresenter =
                    new ManageReports(_manageReportsDlg, _iModel, viewerFactory, new ReportViewer.ViewReport());

                _manageReportsDlg.ReportSelected += new ManageReportsDlg.ReportSelectedHandler(_manageReportsPresenter.OnSelectionChanged);
                _manageReportsDlg.OpenSelectedReport += new ManageReportsDlg.OpenSelectedReportHandler(_manageReportsPresenter.OnOpenSelectedReport);
                _manageReportsDlg.DeleteSelectedReports += new ManageReportsDlg.DeleteSelectedReportsHandler(_manageReportsPresenter.OnDeleteSelectedReports);
                _manageReportsDlg.OpenDoubleClickedReport += new ManageReportsDlg.OpenDoubleClickedReportHandler(_manageReportsPresenter.OnOpenDoubleClickedReport);
            }
                          
        }

        private void SetUpSinglePassReportsMVP()
        {
            if(_manageSinglePassReportsDlg == null)
            {
                _manageSinglePassReportsDlg = new ManageReportsDlg(Properties.Resources.ManageFSSinglePassReportsTitle,
                    Properties.Resources.ManageFSSinglePassReportsNoReportsLabel);
            }

            // Same one-time guard as the evaluation pair, so the single-pass dialog's events are
            // wired once.
            if(_manageSinglePassReportsPresenter == null)
            {
                ReportViewerFactory viewerFactory = new ReportViewerFactory();
                viewerFactory.AddReportViewer(new ReportViewerSinglePass());
                _manageSinglePassReportsPresenter =
                    new ManageReports(_manageSinglePassReportsDlg, _iModel, viewerFactory, new ReportViewer.ViewReport());

                _manageSinglePassReportsDlg.ReportSelected += new ManageReportsDlg.ReportSelectedHandler(_manageSinglePassReportsPresenter.OnSelectionChanged);
                _manageSinglePassReportsDlg.OpenSelectedReport += new ManageReportsDlg.OpenSelectedReportHandler(_manageSinglePassReportsPresenter.OnOpenSelectedReport);
                _manageSinglePassReportsDlg.DeleteSelectedReports += new ManageReportsDlg.DeleteSelectedReportsHandler(_manageSinglePassReportsPresenter.OnDeleteSelectedReports);
                _manageSinglePassReportsDlg.OpenDoubleClickedReport += new ManageReportsDlg.OpenDoubleClickedReportHandler(_manageSinglePassReportsPresenter.OnOpenDoubleClickedReport);
            }
        }

        public ReportingMVPDelegate(SharedCS.Report.MVPs.Model.IDetailedScanReports model)
        {
            _iModel = model;
        }
        public void OnShowEvaluationReportsView()
        {
            SetupFSReportsMVP();
            if (_manageReportsPresenter != null)
            {
                _manageReportsPresenter.OnShowEvaluationReportsView();
            }         
        }

        public void OnshowSinglePassReportsView()
        {
            SetUpSinglePassReportsMVP();
            if(_manageSinglePassReportsPresenter != null)
            {
                // The single-pass presenter is the same ManageReports type, so it is shown through
                // the same method name as the evaluation one.
                _manageSinglePassReportsPresenter.OnShowEvaluationReportsView();
            }
        }

        public void OnLaunchOptimizeReport()
        {
            // Optimised reports go through the evaluation pair, building it first if neither
            // evaluation entry point has run yet.
            SetupFSReportsMVP();
            if (_manageReportsPresenter != null)
            {
                _manageReportsPresenter.OnLaunchOptimizeReport();
            }
        }
    }
}
