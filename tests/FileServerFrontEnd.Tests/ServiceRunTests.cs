/*
 * Drives the service through runs and checks what they produce: file counts, a skipped inactive
 * root, reports, audit rows and tracking data, plus a fatal error from a state file that cannot be
 * read. Most tests connect, make a folder of small files with NewFolder, and call
 * ServiceFixture.RunOver. RunOver adds that folder as a root location, starts a run, waits for a
 * complete scan with the state Ready, then resets the complete flag. Results are read through
 * BackEnd's report interface or through presenters with small recording views. Private members of
 * ViewAuditDataDlg are reached by reflection to run its query and click handlers without showing
 * the window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Presenter;
using FileServerFrontEnd.Properties;
using SharedCS;
using SharedCS.Report.MVPs.Model;
using SharedCS.ScanCompletion;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    /// <summary>
    /// Shares the one ServiceFixture with the other "Service" classes, and none of them run at the
    /// same time.
    /// </summary>
    [Collection("Service")]
    public class ServiceRunTests
    {
        /// <summary>
        /// The same service serves every test in the collection, so a test that changes pause or
        /// looping mode sets it back before it ends.
        /// </summary>
        readonly ServiceFixture _service;

        public ServiceRunTests(ServiceFixture service)
        {
            _service = service;
        }

        // A paused service resumes and runs over the folder (counts, complete flag, reset
        // once seen); a looping run waits between passes until it is stopped.
        [Fact]
        public void RunCountsTheFolderAndALoopingRunStops()
        {
            BackEnd backEnd = _service.Connect();
            // Pauses the service itself, so the run below also checks that starting a run resumes
            // it.
            backEnd.OnPause();
            Assert.Equal(ServiceControllerStatus.Paused, backEnd.ServiceControllerStatus);

            // Three files for three kinds of content: a PDF header, a .docx that is not a valid
            // package, and plain text.
            string folder = _service.NewFolder("run", "a.pdf", "%PDF-1.4", "b.docx", "not a package", "c.txt", "text");
            // The counts string is compared as a whole; the inactive-folder test expects "1-1-0"
            // for a single PDF.
            Assert.Equal("2-3-1", ServiceFixture.RunOver(backEnd, folder).FileCountsStr);
            Assert.Equal(ServiceControllerStatus.Running, backEnd.ServiceControllerStatus);
            Assert.True(backEnd.ScanFoundFiles());
            // RunOver resets the complete flag after it has seen COMPLETE, so the status reads
            // NOSCANYET afterwards.
            Assert.Equal(DetailedScanCompleteStatus.NOSCANYET, ServiceFixture.Status(backEnd).DetailedScanComplete);

            backEnd.SetOptimizationRunningMode(true);
            backEnd.Start();
            // In looping mode the finished pass leaves the run state WaitSchedule rather than
            // Ready.
            ServiceFixture.WaitForStatus(backEnd, s => s.RCStatus == RCStates.WaitSchedule);
            backEnd.Pause();
            backEnd.Abort();
            // This sequence is expected to leave the run state Ready while the service itself
            // stays Running.
            backEnd.ResetCurrentRunWithAbort();
            Assert.Equal(RCStates.Ready, backEnd.GetRCStates());
            Assert.Equal(ServiceControllerStatus.Running, backEnd.ServiceControllerStatus);
            // Puts back single-pass mode and a clear complete flag, so later runs on the shared
            // service start the same way.
            backEnd.SetOptimizationRunningMode(false);
            backEnd.ResetDetailedScanCompleteFlag();
        }

        // A run skips a folder set inactive and counts only the active folder's files.
        [Fact]
        public void RunSkipsAnInactiveFolder()
        {
            BackEnd backEnd = _service.Connect();
            string active = _service.NewFolder("active", "a.pdf", "%PDF-1.4");
            string inactive = _service.NewFolder("inactive", "b.pdf", "%PDF-1.4", "c.pdf", "%PDF-1.4");
            // Null settings and file types models, as RunOver builds its model.
            var locations = new LocationsModel(backEnd, null, null, backEnd);
            locations.AddSinglePath(active, null, null, Location.RuleType.RootFolderPath, null);
            locations.AddSinglePath(inactive, null, null, Location.RuleType.RootFolderPath, null);
            // SetActiveStatusOfSelectedRoots takes indexes into CachedLocations; FindIndex finds
            // the inactive root among every location there, which may include folders from earlier
            // tests.
            locations.SetActiveStatusOfSelectedRoots(new List<int> { locations.CachedLocations.FindIndex(l => l.Path == inactive) }, false);

            // Run rather than RunOver, so the locations set above are used without another folder
            // being added.
            Assert.Equal("1-1-0", ServiceFixture.Run(backEnd).FileCountsStr);
        }

        // A state file the service cannot read (a folder of that name) is a fatal configuration error.
        [Fact]
        public void UnreadableStateFileIsAFatalError()
        {
            // Stopping first means the next Connect starts the service again, and it then meets
            // the state file at startup.
            _service.StopService();
            // The directory comes from the environment variable the fixture set in its
            // constructor.
            string stateFile = Path.Combine(Environment.GetEnvironmentVariable("FILESERVER_SERVICE_STATE_DIR"), "service-state.json");
            File.Delete(stateFile);
            // A directory under the file's name exists at that path but cannot be read as a file.
            Directory.CreateDirectory(stateFile);
            try
            {
                // Connect still succeeds, because its handshake and About checks pass in this
                // state; only the status shows the error.
                ServiceStatusData status = ServiceFixture.Status(_service.Connect());
                Assert.Equal(RCStates.FatalError, status.RCStatus);
                Assert.Equal(ConfigError.Fatal, status.RCConfigError);
            }
            finally
            {
                // Stops the service and removes the directory even when an assertion failed, so
                // the next test starts the service without it.
                _service.StopService();
                Directory.Delete(stateFile);
            }
        }

        // The finished run's report is listed first, read and deleted.
        [Fact]
        public void ReportOfAFinishedRunIsListedReadAndDeleted()
        {
            BackEnd backEnd = _service.Connect();
            string folder = _service.NewFolder("report", "a.pdf", "%PDF-1.4");
            ServiceFixture.RunOver(backEnd, folder);
            IDetailedScanReports reports = backEnd;

            // Relies on the list being newest first, so index 0 is the report of the run just
            // made.
            string newest = reports.GetDetailedScanReportsList()[0];
            Assert.Contains("ds", newest);
            // XDocument.Parse throws on malformed XML, so this checks that the report is well
            // formed and names the scanned folder.
            Assert.Contains(folder, XDocument.Parse(reports.GetDetailedScanReportXML(newest)).ToString());

            reports.DeleteDetailedScanReports(new List<string> { newest });
            Assert.DoesNotContain(newest, reports.GetDetailedScanReportsList());
        }

        // The optimize report of the last run is read back as a report of that run.
        [Fact]
        public void OptimizeReportIsReadBack()
        {
            BackEnd backEnd = _service.Connect();
            string folder = _service.NewFolder("live", "a.pdf", "%PDF-1.4");
            ServiceFixture.RunOver(backEnd, folder);

            // GetOptimizeReportXML hands back a reader, and ReadToEnd takes the whole report as
            // text.
            string xml = ((IDetailedScanReports)backEnd).GetOptimizeReportXML().ReadToEnd();

            Assert.Contains(folder, XDocument.Parse(xml).ToString());
            // Checked on the raw text rather than on the parsed document.
            Assert.DoesNotContain("not_a_date", xml);
        }

        // The audit view gets the service's database, and its own query (run without showing
        // the window) lists the run's file with its status text.
        [Fact]
        public void AuditQueryListsTheFilesOfARun()
        {
            BackEnd backEnd = _service.Connect();
            ServiceFixture.RunOver(backEnd, _service.NewFolder("audit", "audited.pdf", "%PDF-1.4"));
            var view = new AuditView();
            // OnShowDialog sets DatabasePath on the view from the service.
            new Presenter.ViewAuditData(view, backEnd).OnShowDialog();
            Assert.True(File.Exists(view.DatabasePath));

            // The dialog is built in code and never shown; using disposes it at the end.
            using (var dialog = new ViewAuditDataDlg { DatabasePath = view.DatabasePath })
            {
                // Only rows whose File ends with "audited.pdf" match, so rows from earlier runs in
                // the same database are left out.
                var filter = new FunctionOperator(FunctionOperatorType.EndsWith, new OperandProperty("File"), new OperandValue("audited.pdf"));
                var config = new VirtualServerModeConfigurationInfo(new[] { new ServerModeOrderDescriptor("File", false) }, filter);
                MethodInfo getRows = typeof(ViewAuditDataDlg).GetMethod("GetRowsAsync", BindingFlags.NonPublic | BindingFlags.Instance);
                // GetRowsAsync is private, so it is invoked by reflection; Result blocks until the
                // task finishes, and an exception inside it fails the test.
                var page = ((Task<VirtualServerModeRowsTaskResult>)getRows.Invoke(dialog, new object[] { 100, config, CancellationToken.None })).Result;
                // Single throws unless exactly one row matched.
                object row = page.Rows.Cast<object>().Single();
                // The row type is private, so Status is read by reflection and compared with the
                // resource text.
                Assert.Equal(Resources.AuditDataStatus2002, row.GetType().GetProperty("Status").GetValue(row));
            }
        }

        // With no row focused, the folder summary and copy path buttons do nothing.
        [Fact]
        public void AuditButtonsWithoutAFocusedRowDoNothing()
        {
            using (var dialog = new ViewAuditDataDlg())
            {
                // The grid's columns as DisplayView gives them, with no rows.
                var grid = (DevExpress.XtraGrid.GridControl)typeof(ViewAuditDataDlg).GetField("gridControl1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // An empty source of the dialog's private RowData type, so the grid has its
                // columns but no rows and nothing is focused.
                grid.DataSource = new VirtualServerModeSource { RowType = typeof(ViewAuditDataDlg).GetNestedType("RowData", BindingFlags.NonPublic) };
                foreach (string handler in new[] { "viewFolderSummaryButton_ItemClick", "copyPathButton_ItemClick" })
                {
                    // Each handler gets null for sender and arguments; the test passes only if
                    // neither throws, because reflection wraps any exception in a
                    // TargetInvocationException.
                    typeof(ViewAuditDataDlg).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, null });
                }
            }
        }

        // A run's tracking data is shown for every group; an empty group cannot be cleared; a
        // cleared group shows none.
        [Fact]
        public void TrackingDataIsShownAndCleaned()
        {
            BackEnd backEnd = _service.Connect();
            // A .docx that is not a valid package, so the run records something under "Unsupported
            // content".
            ServiceFixture.RunOver(backEnd, _service.NewFolder("tracking", "b.docx", "not a package"));
            var view = new TrackingView();
            var presenter = new Presenter.TrackingData(view, backEnd);
            presenter.OnShowDialog();
            // One entry per tracking group, keyed by the group's name.
            Assert.Equal(11, view.Data.Count);
            // The indexer throws KeyNotFoundException if the group is missing, which also fails
            // the test.
            Assert.True(view.Data["Unsupported content"] > 0);

            presenter.OnGroupSelectionChanged(new List<string> { "Optimised PDF" });
            // ClearEnabled starts true, so false here shows the presenter disabled the button for
            // the empty group.
            Assert.False(view.ClearEnabled);

            presenter.OnCleanTrackingData(new List<string> { "Unsupported content" });
            // After cleaning, the presenter hands the view new data with zero for that group.
            Assert.Equal(0UL, view.Data["Unsupported content"]);
        }

        /// <summary>
        /// Keeps the database path the presenter sets; DisplayView does nothing.
        /// </summary>
        class AuditView : View.IViewAuditData
        {
            public string DatabasePath { get; set; }
            public void DisplayView() { }
        }

        /// <summary>
        /// Keeps the last data and button state the presenter sets; the checkAll argument is
        /// ignored.
        /// </summary>
        class TrackingView : View.ITrackingData
        {
            public Dictionary<string, ulong> Data;
            public bool ClearEnabled = true;
            public void DisplayView() { }
            public void SetTrackingData(Dictionary<string, ulong> data, bool checkAll = false) { Data = data; }
            public void SetClearDataButtonEnabled(bool state) { ClearEnabled = state; }
        }
    }
}
