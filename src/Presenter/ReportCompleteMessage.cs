/*
 * Decides when to offer a finished scan report to the user, and opens it.
 * OnShowReportCompleteMessageBoxIfNecessary first raises AboutToShowReportCompleteMessageBox. When
 * the finaliser reports a complete scan, the main form is in front, the application state allows
 * it and a report exists, it clears the flag and asks the user through a two-button task dialog.
 * Choosing the view button opens the first listed report. Otherwise, with the form in the
 * background, taskbar flashing is switched on and tracked in _taskbarFlashNotificationSet, so a
 * later successful call can switch it off.
 */
using DevExpress.XtraEditors;
using FileServerFrontEnd.Model;
using System;
using System.IO;
using ReportViewer;
using SharedCS;
using SharedCS.ScanCompletion;
using SharedCS.Report;
using SharedCS.Report.MVPs.Model;
using static FileServerFrontEnd.CustomTaskDialog;

namespace FileServerFrontEnd.Presenter
{
    public class ReportCompleteMessage
    {
        private IResourceAccessor _resourceAccessor;
        private IDetailedScanReports _reportsModel;
        /// <summary>
        /// True while this object has switched taskbar flashing on; it keeps the on and off calls
        /// to the application state paired.
        /// </summary>
        private bool _taskbarFlashNotificationSet;
        private IScanFinaliser _scanFinaliser;
        private IScanCounts _scanCounts;
        private IApplicationState _applicationState;
        private IViewReport _iViewReport;

        public delegate void AboutToShowReportCompleteMessageBoxHandler();
        public event AboutToShowReportCompleteMessageBoxHandler AboutToShowReportCompleteMessageBox;

        public ReportCompleteMessage(IDetailedScanReports reportsModel, IScanFinaliser scanFinaliser, IScanCounts scanCounts, IApplicationState applicationState, IResourceAccessor resourceAccessor, IViewReport iViewReport)
        {
            _iViewReport = iViewReport;
            _reportsModel = reportsModel;
            _taskbarFlashNotificationSet = false;
            _scanFinaliser = scanFinaliser;
            _scanCounts = scanCounts;
            _applicationState  = applicationState;
            _resourceAccessor = resourceAccessor;
        }

        public string GetTitleText()
        {
            return _resourceAccessor.MsgBoxTitleStopped;
            
        }

        public string GetHeadingText()
        {
            return _resourceAccessor.MsgBoxReportReadyHeader;
        }

        public string GetMessageText()
        {
            // Without scan counts, the dialog body is empty.
            if (_scanCounts != null)
                return _scanCounts.SummaryMessageText;

            return string.Empty;
        }

        public string GetViewReportButtonText()
        {
            return _resourceAccessor.MsgBoxButtonViewReport;
        }

        public string GetCloseButtonText()
        {
            return _resourceAccessor.MsgBoxButtonClose;
        }

        public bool IsEvaluationReportAvailable()
        {
            System.Collections.Generic.List<string> reports = _reportsModel.GetDetailedScanReportsList();
            // A report is available when the model lists at least one; an empty list gives false.
            return reports.Count > 0;
        }

        public void ShowEvaluationReport()
        {
            if (IsEvaluationReportAvailable())
            {
                // Only the first listed report is opened; its XML is read once to detect the
                // version and then handed to the viewer through a StringReader.
                string inputBuffer = _reportsModel.GetDetailedScanReportXML(_reportsModel.GetDetailedScanReportsList()[0]);
                DetailedScanReportVersion version = ViewReport.detailedReportVersion(inputBuffer);
                TextReader reader = new StringReader(inputBuffer);
                // Space reports open the evaluation view with the detected version and quick scan
                // reports open their own view; any other report type opens nothing.
                if (_reportsModel.ReportType == ReportType.SPACE_REPORT)
                {
                    ViewReport.OpenEvaluationReportView(reader, version);
                }
                else if (ReportType.QUICKSCAN_REPORT == _reportsModel.ReportType)
                {
                    ViewReport.OpenQuickScanReportView(reader);
                }
            }
        }

        public ButtonEnum ShowCustomTaskDialog()
        {
            // Button1 is Close and acts as cancel, while Button2 is View Report and is marked as
            // accept; callers check for Button2 to open the report.
            return CustomTaskDialog.ShowCustomTaskDialogSync(new CustomTaskDialogConfig
                {
                    icon = _resourceAccessor.InformationImage,
                    titleString = GetTitleText(),
                    headerString = GetHeadingText(),
                    contentString = GetMessageText(),
                    button1String = GetCloseButtonText(),
                    cancelButton = ButtonEnum.Button1,
                    button2String = GetViewReportButtonText(),
                    acceptButton = ButtonEnum.Button2
                });
        }

        public void OnShowReportCompleteMessageBoxIfNecessary()
        {
            // Subscribers are notified on every call, even when no dialog follows.
            if (AboutToShowReportCompleteMessageBox != null)
                AboutToShowReportCompleteMessageBox();

            if (_scanFinaliser != null)
            {
                // && stops at the first false condition, so the report list is requested only
                // after the three state checks pass.
                if (DetailedScanCompleteStatus.SCAN_COMPLETE == _scanFinaliser.DetailedScanCompleteFlag()
                    && _applicationState.MainFormIsInForeground()
                    && _applicationState.StateOKToDisplayReport()
                    && IsEvaluationReportAvailable())
                {
                    if (_taskbarFlashNotificationSet)
                    {
                        _taskbarFlashNotificationSet = false;
                        _applicationState.SetMainFormTaskBarFlashNotificationState(false);
                    }

                    // The flag is cleared before the dialog appears, so the report is offered once
                    // per completed scan, whatever the user chooses.
                    _scanFinaliser.ResetDetailedScanCompleteFlag();

                    // Ask the user if they want to view the report...
                    ButtonEnum userActionDecision = ShowCustomTaskDialog();

                    if (userActionDecision == ButtonEnum.Button2)
                    {
                        ShowEvaluationReport();
                    }
                }
                else if (!_applicationState.MainFormIsInForeground() && !_taskbarFlashNotificationSet)
                {
                    _taskbarFlashNotificationSet = true;
                    _applicationState.SetMainFormTaskBarFlashNotificationState(true);
                }

            }
        }

        public void OnShowNoAccessibleLocationsMessage()
        {
            // Clearing the complete flag means a later OnShowReportCompleteMessageBoxIfNecessary
            // call will not offer a report; the alert then shows a single Close button.
            _scanFinaliser.ResetDetailedScanCompleteFlag();
            CustomTaskDialog.ShowCustomTaskDialogSync(new CustomTaskDialogConfig
            {
                icon = _resourceAccessor.AlertImage,
                titleString = _resourceAccessor.LocationsNotAccessibleTitle,
                headerString = _resourceAccessor.LocationsNotAccessibleHeader,
                contentString = _resourceAccessor.LocationsNotAccessibleContent,
                button1String = _resourceAccessor.MsgBoxButtonClose,
                acceptButton = ButtonEnum.Button1
            });
        }
    }
}
