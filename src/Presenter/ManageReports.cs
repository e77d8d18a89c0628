/*
 * Presents the list of saved scan reports and acts on the user's choices. It reads report file
 * names from the model, maps them to display names for the view, opens one report in the matching
 * ReportViewer window and deletes selected reports. It also enables the open and remove controls
 * to suit the selection. Before opening or deleting, names are checked against the model's current
 * list, and missing ones bring a warning and a list refresh. Control states are recomputed on
 * showing the view, on every selection change and after each deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using System.IO;
using ReportViewer;
using SharedCS.Report;
using SharedCS.Report.MVPs.Model;
using SharedCS.Report.MVPs.Presenter;


namespace FileServerFrontEnd.Presenter
{
    class ManageReports
    {
        IManageReports _iView;
        IDetailedScanReports _iModel;
        ReportViewerFactory _viewerFactory;
        IViewReport _iViewReport;

        public ManageReports(IManageReports iView, IDetailedScanReports iModel, ReportViewerFactory viewerFactory, IViewReport iViewReport)
        {
            this._iView = iView;
            this._iModel = iModel;
            this._viewerFactory = viewerFactory;
            this._iViewReport = iViewReport;
        }
        /// <summary>
        /// The list is reloaded before control states are computed, so the enabled controls reflect
        /// the fresh report count.
        /// </summary>
        public void OnShowEvaluationReportsView()
        {
            this.RefreshViewData();
            this.UpdateControlStates();
            _iView.ShowEvaluationReportsView();
        }

        private void RefreshViewData()
        {
            List<string> reports = _iModel.GetDetailedScanReportsList();
            Dictionary<string, string> reportDescriptions =
                this.GenerateUserFriendlyReportNames(reports);

            _iView.LoadReportsList(reportDescriptions);
            // The no-reports label is only ever made visible here; a non-empty list leaves it as
            // the view already has it.
            if(reportDescriptions.Count == 0)
            {
                _iView.SetNoReportsLabelToVisible();
            }
        }

        private Dictionary<string, string> GenerateUserFriendlyReportNames(List<string> reports)
        {
            return ReportFileToVisibleNameMapper.GenerateUserFriendlyReportNames(reports);
        }
        public void OnSelectionChanged()
        {
            this.UpdateControlStates();
        }

        public void OnOpenSelectedReport()
        {
            List<string> selectedReports = _iView.GetSelectedReports();
            // Opening acts only when exactly one report is selected; with none or several, the
            // call does nothing.
            if (selectedReports.Count == 1)
            {
                this.ShowReport(selectedReports[0]);
            }

        }

        public void OnOpenDoubleClickedReport(string reportFileName)
        {
            var reportsList = new List<string>();
            reportsList.Add(reportFileName);
            // A missing name gets the warning and refresh instead of opening; ShowReport repeats
            // the check for names it recognises.
            if (this.CheckForNonExistentReports(reportsList).Count == 0)
            {
                this.ShowReport(reportFileName);
            }

        }

        public void OnLaunchOptimizeReport()
        {
            // An empty name selects ShowReport's optimize branch, which loads the model's optimize
            // XML rather than a saved report file.
            this.ShowReport("");
        }

        public void OnDeleteSelectedReports()
        {
            List<string> selectedReports = _iView.GetSelectedReports();
            List<string> currentReports = _iModel.GetDetailedScanReportsList();

            // The selection is copied because DeleteReports removes missing names from the list it
            // is given.
            var delReportsList = new List<string>();
            foreach (string selReport in selectedReports)
            {
                delReportsList.Add(selReport);
            }
            
            this.DeleteReports(delReportsList);
        }

        private List<string> CheckForNonExistentReports(List<string> reports)
        {
            List<string> curReportsExistingOnDisk = _iModel.GetDetailedScanReportsList();
            var actuallyNotExisting = new List<string>();
            foreach (string report in reports)
            {
                // Names must match exactly, including case.
                if(-1 == curReportsExistingOnDisk.FindIndex(name => name == report))
                {
                    actuallyNotExisting.Add(report);
                }
            }

            // One warning covers any number of missing reports, and the refresh drops them from
            // the view.
            if (0 < actuallyNotExisting.Count)
            {
                _iView.ShowReportsMissingWarning();
                // the reports no longer exist, so let the user
                // see that they've been deleted
                this.RefreshViewData();
            }

            return actuallyNotExisting;
        }

        private void DeleteReports(List<string> reportsToDelete)
        {
            // Missing names are removed from the caller's own list. For example, selecting a, b
            // and c with b gone from the model deletes only a and c. If none remain, nothing is
            // deleted and control states are not updated here.
            List<string> missingReports = CheckForNonExistentReports(reportsToDelete);
            foreach (string missingReport in missingReports)
            {
                // failed for some reason, just not or previously existing
                // on disk, so we've eliminated them from the delete list
                reportsToDelete.Remove(missingReport);
            }

            if (0 < reportsToDelete.Count)
            {
                // after deleting (below), we need to refresh the view
                // to show which reports were deleted, and of course,
                // update the buttons once the selection has been
                // taken away

                _iModel.DeleteDetailedScanReports(reportsToDelete);
                this.RefreshViewData();
                this.UpdateControlStates();
    
            }
        }

        

        private void ShowReport(string reportName)
        {
            TextReader reportXML = null;
            string xml = null; // needed by determining version
            // The report kind is chosen from substrings of the name, tested in order: an empty
            // name means optimize, then "ds" or "opt" opens the evaluation view, then "qs" opens
            // the quick scan view. A name containing both "ds" and "qs" opens as evaluation, and a
            // name with none of them does nothing. Only the optimize branch catches exceptions,
            // showing a report error; failures in the other branches reach the caller.
            if (String.IsNullOrEmpty(reportName))
            {
                // launch an optimize page with no matches;
                //    launches all settings disabled
                try
                {
                    reportXML = this._iModel.GetOptimizeReportXML();
                    ReportViewer.ViewReport.OpenOptimizeReportView(reportXML);
                }
                catch
                {
                    _iView.ShowReportError();
                }
            }
            else if (reportName.Contains("ds") || reportName.Contains("opt"))
            {
                List<string> reportsToOpen = new List<string>();
                reportsToOpen.Add(reportName);
                if (0 == CheckForNonExistentReports(reportsToOpen).Count)
                {
                    xml = _iModel.GetDetailedScanReportXML(reportName);

                    // The XML is kept as a string so its version can be read before the viewer
                    // gets a reader over the same text.
                    ReportViewer.DetailedScanReportVersion version =
                        ReportViewer.ViewReport.detailedReportVersion(xml);
                    reportXML = new StringReader(xml);
                    
                    ReportViewer.ViewReport.OpenEvaluationReportView(reportXML,
                        version);
                }
            }
            else if (reportName.Contains("qs"))
            {
                List<string> reportsToOpen = new List<string>();
                reportsToOpen.Add(reportName);
                if (0 == CheckForNonExistentReports(reportsToOpen).Count)
                {
                    xml = _iModel.GetDetailedScanReportXML(reportName);

                    reportXML = new StringReader(xml);

                    ReportViewer.ViewReport.OpenQuickScanReportView(reportXML);
                }
            }
        }

        private void UpdateControlStates()
        {
            List<string> selectedReports = this._iView.GetSelectedReports();
            List<string> allReports = this._iModel.GetDetailedScanReportsList();

            bool noReportsExist = allReports.Count == 0;
            bool singleFileSelected = selectedReports.Count == 1;
            bool multiFilesSelected = selectedReports.Count > 1;

            // Enabled states by selection: no reports or nothing selected disables both controls,
            // exactly one enables both, and several enable only remove, since open handles a
            // single report.
            if (noReportsExist ||
                    (!noReportsExist && !singleFileSelected && !multiFilesSelected))
            {
                _iView.EnableOpenReportControl(false);
                _iView.EnableRemoveReportControl(false);
            }
            else if (!noReportsExist && singleFileSelected)
            {
                _iView.EnableOpenReportControl(true);
                _iView.EnableRemoveReportControl(true);
            }
            else if (!noReportsExist && multiFilesSelected)
            {
                _iView.EnableOpenReportControl(false);
                _iView.EnableRemoveReportControl(true);
            }
           
        }
    }
}
