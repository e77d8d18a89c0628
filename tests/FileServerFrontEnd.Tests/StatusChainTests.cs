/*
 * Checks the status chain that turns one poll's service state into status-bar text, the Start/Stop
 * button state and error views, plus the elapsed-time stopwatches. Each case makes a new
 * FakeStatus, which is at once the chain's data source, its status bar and its button view,
 * changes a few properties from the idle defaults, passes it to a newly built chain and reads back
 * what the chain wrote onto that same object. The stopwatch test skips the chain and drives
 * StopwatchesUI directly with the service's running-times string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ServiceProcess;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class StatusChainTests
    {
        // The status bar text and the Start/Stop button follow the service state reported on each poll.
        [Fact]
        public void StatusTextAndStartButtonFollowTheServiceState()
        {
            // Nine o'clock tomorrow, so the schedule case expects the "start tomorrow" wording
            // with only the time filled in.
            DateTime tomorrow9 = DateTime.Today.AddDays(1).AddHours(9);
            // Each row holds the change to the default state, the expected status text, the button
            // caption and whether the button is enabled; in the optimizing row Registered stays
            // false, so RunningMode gives the analyzing wording, and "12" and "3" are the first
            // two FileCounts.
            var cases = new List<Tuple<Action<FakeStatus>, string, string, bool>>
            {
                Case(s => s.Initialising = true, Resources.StatusChangeInitialising, Resources.StartButtonText, false),
                Case(s => s.LocationsAreSet = false, Resources.StatusChangeNoLocations, Resources.StartButtonText, false),
                Case(s => { }, Resources.StatusChangeFoldersSetNotRunningEval, Resources.StartButtonText, true),
                Case(s => s.AllRootLocationsInactive = true, Resources.StatusChangeFoldersSetNotRunningEval, Resources.StartButtonText, false),
                Case(s => { s.ContinuousRunning = false; s.TimeSlotState = TimeSlotStates.TSS_WAIT_SCHEDULE; s.Registered = true;
                            // Registered plus a non-continuous schedule waiting for its slot is
                            // what selects the tomorrow text; the date string stays unset because
                            // that text takes only the time.
                            s.NextTimeSlotStartDateTime = tomorrow9; s.NextTimeSlotStartTime = "9:00"; },
                     string.Format(Resources.StatusChangeStartOptimizingTomorrow, "9:00"), Resources.StartButtonText, true),
                Case(s => s.RCStatus = RCStates.Optimizing,
                     string.Format(Resources.StatusChangeOptimizing, Resources.ServiceStatusAnalyzingRunMode, "12", "3"), Resources.StopButtonText, true),
                Case(s => s.ServiceControllerStatus = ServiceControllerStatus.Paused,
                     Resources.StatusChangeStoppedByUserResumeNowEval, Resources.ResumeButtonText, true),
            };

            foreach (var c in cases)
            {
                // A new FakeStatus and a new chain for each row, so one row's changes cannot carry
                // into the next.
                var status = new FakeStatus();
                c.Item1(status);
                // The chain is expected to write its results through StatusBarView and
                // StartStopButtonsView, which both return status itself, so the asserts read them
                // straight off it.
                Chain().HandleStatusChange(status);
                Assert.Equal(c.Item2, status.StatusText);
                Assert.Equal(c.Item3, status.ServiceRunningState.startStopButtonText);
                Assert.Equal(c.Item4, status.ServiceRunningState.allowStartStopButton);
            }
        }

        // The status bar shows what the service sends: mode, counts, times and size during a run, and
        // the next slot's time while ready, waiting or paused.
        [Fact]
        public void StatusTextsShowTheValuesTheyAreGiven()
        {
            // The two dates differ in whether the expected values include the day: the slot
            // tomorrow lists only "9:00", the one five days out also the preset "day 5".
            DateTime tomorrow = DateTime.Today.AddDays(1).AddHours(9), later = DateTime.Today.AddDays(5).AddHours(9);
            // Each row pairs a change with strings that must all appear somewhere in the joined
            // texts; where they appear and in what order is not checked, and the unregistered run
            // expects only the first reclaimed size, "1 MB".
            var cases = new List<Tuple<Action<FakeStatus>, string[]>>
            {
                Tuple.Create<Action<FakeStatus>, string[]>(s => { s.RCStatus = RCStates.Optimizing; s.Registered = true; },
                    new[] { Resources.ServiceStatusOptimizingRunMode, "12", "3", "0:1:0", "0:2:0", "1 MB", "2 MB" }),
                Tuple.Create<Action<FakeStatus>, string[]>(s => s.RCStatus = RCStates.Optimizing, new[] { Resources.ServiceStatusAnalyzingRunMode, "12", "3", "1 MB" }),
                Tuple.Create<Action<FakeStatus>, string[]>(s => s.NextTimeSlotStartDateTime = tomorrow, new[] { "9:00" }),
                Tuple.Create<Action<FakeStatus>, string[]>(s => s.NextTimeSlotStartDateTime = later, new[] { "day 5", "9:00" }),
                Tuple.Create<Action<FakeStatus>, string[]>(s => { s.RCStatus = RCStates.WaitSchedule; s.Registered = true; }, new[] { "day 5", "9:00", "0:1:0", "0:2:0" }),
                Tuple.Create<Action<FakeStatus>, string[]>(s => { s.ServiceControllerStatus = ServiceControllerStatus.Paused; s.NextTimeSlotStartDateTime = tomorrow; }, new[] { "9:00" }),
            };

            foreach (var c in cases)
            {
                // Base state is a scheduled, non-continuous service waiting for a slot five days
                // out, with preformatted date and time strings, so every row has a next slot to
                // show.
                var status = new FakeStatus { ContinuousRunning = false, TimeSlotState = TimeSlotStates.TSS_WAIT_SCHEDULE,
                                              NextTimeSlotStartDateTime = later, NextTimeSlotStartDate = "day 5", NextTimeSlotStartTime = "9:00" };
                c.Item1(status);
                Chain().HandleStatusChange(status);
                // Joining the three texts lets a single Contains find each value whichever text
                // the chain put it in; the separator keeps values from different texts from
                // running together.
                string shown = string.Join(" | ", status.StatusText, status.ActivityText, status.ReclaimedText);
                foreach (string value in c.Item2)
                    Assert.Contains(value, shown);
                // Fails if any text still holds a format placeholder such as {1}, meaning a
                // resource string was shown without all of its arguments.
                Assert.DoesNotMatch(@"\{\d+\}", shown);
            }
        }

        // A fatal error shows the error button and opens the view for its kind of error; a stopped service
        // (even with a broken pipe) opens the stopped view and holds the polling.
        [Fact]
        public void FatalErrorAndStoppedServiceOpenTheirViews()
        {
            // One list shared by every run below, so the order of opened views across all four
            // runs is checked in a single assertion.
            var launched = new List<string>();
            // Each kind of configuration error on a fatal error is expected to open its own view.
            foreach (ConfigError error in new[] { ConfigError.BadConfiguration, ConfigError.AccessDenied, ConfigError.Fatal })
            {
                var status = new FakeStatus { RCStatus = RCStates.FatalError, RCConfigError = error, Launched = launched };
                Chain().HandleStatusChange(status);
                Assert.True(status.ErrorButtonVisible);
                Assert.Equal(Resources.StatusChangeFatalError, status.ErrorButtonText);
                Assert.False(status.ServiceRunningState.allowStartStopButton);
            }
            // A pipe error together with a stopped service is still expected to open the stopped
            // message rather than an error view.
            var stopped = new FakeStatus { ServiceControllerStatus = ServiceControllerStatus.Stopped, PipeError = true, Launched = launched };
            Chain().HandleStatusChange(stopped);

            // One label per run, in run order; any extra or missing launch changes the list and
            // fails here.
            Assert.Equal(new[] { "bad config", "access denied", "fatal", "stopped" }, launched);
            // The chain is expected to set PauseStatusLoop while the service is stopped, holding
            // further polling.
            Assert.True(stopped.PauseStatusLoop);
            Assert.False(stopped.ServiceRunningState.allowStartStopButton);
        }

        // The elapsed times start from the service's current-total times, follow it on a resync, and the
        // current one restarts when a scan completes.
        [Fact]
        public void StopwatchesStartFromTheServiceTimes()
        {
            // The times string is current and total elapsed time joined by a dash: here 1:02:03
            // current and 10:00:00 total.
            var status = new FakeStatus { Registered = true, StatusDataRunningTimes = "1:02:03-10:00:00" };
            var watches = new StopwatchesUI();

            watches.StartStopwatches(true, status);
            // Pausing before reading keeps the watches from moving between the two reads, so exact
            // strings can be compared.
            watches.PauseStopwatches();
            string[] started = { watches.CurrentElapsedTime(), watches.TotalElapsedTime() };
            // A resync takes the new string: 0:05:00 current and 10:05:00 total are expected to
            // read "0:5:0" and "10:5:0".
            status.StatusDataRunningTimes = "0:05:00-10:05:00";
            watches.ResyncStopwatches(status);
            string[] resynced = { watches.CurrentElapsedTime(), watches.TotalElapsedTime() };
            // Ends the current run: current goes back to zero while total keeps its 10:5:0.
            watches.PauseTotalAndResetCurrent();

            Assert.Equal(new[] { "1:2:3", "10:0:0" }, started);
            Assert.Equal(new[] { "0:5:0", "10:5:0" }, resynced);
            // The zeroed current reading is expected padded as "00:00:00", unlike the unpadded
            // seeded readings, so both formats are pinned here.
            Assert.Equal(new[] { "00:00:00", "10:5:0" }, new[] { watches.CurrentElapsedTime(), watches.TotalElapsedTime() });
        }

        /// <summary>
        /// Builds one row of the first test's state table; the parameter names just label the
        /// tuple's four items.
        /// </summary>
        private static Tuple<Action<FakeStatus>, string, string, bool> Case(Action<FakeStatus> set, string text, string button, bool startEnabled)
        {
            return Tuple.Create(set, text, button, startEnabled);
        }

        // The chain in the order ServiceStatus builds it.
        private static StatusChainElement Chain()
        {
            // The root collects the elements and is returned as its StatusChainElement base, so
            // callers start every status change at the root.
            var root = new StatusChainRoot();
            foreach (StatusChainElement element in new StatusChainElement[]
            {
                new StatusChainElementInitialising(), new StatusChainElementInitial(), new StatusChainElementInitialWithFolders(),
                new StatusChainElementInitialWithFoldersUserSchedule(), new StatusChainElementOptimizing(), new StatusChainElementPausing(),
                new StatusChainElementWaitSchedule(), new StatusChainElementLicenceExpired(), new StatusChainElementStoppedByUser(),
                new StatusChainElementFatalError(), new StatusChainElementServiceStopped(),
            })
            {
                // Elements are added one by one in the order listed above.
                root.AddChainElement(element);
            }
            return root;
        }

        /// <summary>The status presenter's data and the status bar and buttons it drives; by default an idle,
        /// unregistered service with folders set and continuous running.</summary>
        private class FakeStatus : IStatusChainHelper, IStatusBar, View.IServiceStatus
        {
            /// <summary>
            /// Each Launch method and ShowServiceStoppedMessage appends a label here, recording
            /// which view opened and how often.
            /// </summary>
            public List<string> Launched = new List<string>();
            /// <summary>
            /// Defaults describe an idle, ready service under a perpetual licence: running,
            /// continuous, locations set and the time slot running.
            /// </summary>
            public RCStates RCStatus { get; set; } = RCStates.Ready;
            public LicenceModelState LMStates { get; set; } = LicenceModelState.PERPETUAL;
            public ConfigError RCConfigError { get; set; }
            public bool OptimizationRunningMode { get; set; }
            public bool ContinuousRunning { get; set; } = true;
            public ServiceControllerStatus ServiceControllerStatus { get; set; } = ServiceControllerStatus.Running;
            public bool Registered { get; set; }
            public DateTime? NextTimeSlotStartDateTime { get; set; }
            public string NextTimeSlotStartDate { get; set; }
            public string NextTimeSlotStartTime { get; set; }
            public DateTime? NextAntiThrashingEndDateTime { get; set; }
            public string NextAntiThrashingEndDate { get; set; }
            public string NextAntiThrashingEndTime { get; set; }
            public TimeSlotStates TimeSlotState { get; set; } = TimeSlotStates.TSS_RUNNING;
            /// <summary>
            /// Fixed reclaimed sizes, running times and file counts that the text tests look for in
            /// the status texts.
            /// </summary>
            public List<string> ReclaimedFilesizes { get; set; } = new List<string> { "1 MB", "2 MB" };
            /// <summary>
            /// Derived from Registered, so that one flag switches the run-mode wording the text
            /// tests expect.
            /// </summary>
            public string RunningMode { get { return Registered ? Resources.ServiceStatusOptimizingRunMode : Resources.ServiceStatusAnalyzingRunMode; } }
            public List<string> TotalRunningTimes { get; set; } = new List<string> { "0:1:0", "0:2:0" };
            public string StatusDataRunningTimes { get; set; }
            public List<string> FileCounts { get; set; } = new List<string> { "12", "3", "1" };
            public bool LocationsAreSet { get; set; } = true;
            public int NumLocationsSelected { get; set; }
            public bool SingleLocationSelectedPathExists { get; set; }
            public bool SingleLocationSelectedIsRootPathWithSubfolders { get; set; }
            public bool ActiveRootLocationsSelected { get; set; }
            public bool InactiveRootLocationsSelected { get; set; }
            public bool AllRootLocationsInactive { get; set; }
            public void ShowActivityIndicatorIfNecessary() { }
            public void ShowPausedIndicatorIfNecessary() { }
            public void LaunchBadConfigDataView() { Launched.Add("bad config"); }
            public void LaunchAccessDeniedDataView() { Launched.Add("access denied"); }
            public void LaunchFatalErrorView() { Launched.Add("fatal"); }
            public void ShowServiceStoppedMessage() { Launched.Add("stopped"); }
            public void ShowRunningModeIndicatorIfNecessary() { }
            /// <summary>
            /// Both views return this object, so whatever the chain writes to the status bar or
            /// buttons can be read back from the same instance.
            /// </summary>
            public View.IServiceStatus StartStopButtonsView { get { return this; } }
            public IStatusBar StatusBarView { get { return this; } }
            public bool PipeError { get; set; }
            public bool Initialising { get; set; }
            public bool PauseStatusLoop { get; set; }
            public LicenceWaitCountdownTimer CountdownTimer { get; set; }
            /// <summary>
            /// These stopwatch hooks do nothing, which is why elapsed times are tested on
            /// StopwatchesUI separately.
            /// </summary>
            public void PauseStopwatches() { }
            public void ResyncStopwatches() { }
            public void StartStopwatches() { }

            public Bitmap ActivityIndicator { get; set; }
            public bool ActivityIndicatorVisible { get; set; }
            public bool ActivityTextVisible { get; set; }
            public bool StatusTextVisible { get; set; }
            public bool StatusTextSeparatorVisible { get; set; }
            public bool ErrorButtonVisible { get; set; }
            public string ErrorButtonText { get; set; }
            public IStatusBarButtonClickHandler ErrorButtonHandler { get; set; }
            public string ActivityText { get; set; }
            public string StatusText { get; set; }
            public bool ReclaimedTextVisible { get; set; }
            public string ReclaimedText { get; set; }
            public bool StatusInformationIconVisible { get; set; }
            public Bitmap StatusInformationIcon { get; set; }
            public string ModeText { get; set; }
            public bool ModeTextVisible { get; set; }
            public string ModeTip { get; set; }
            public bool InitialisationSensitiveMenusEnabled { get; set; }
            public Bitmap RunningModeIndicator { get; set; }
            public bool RunningModeIndicatorVisible { get; set; }
            public string RunningModeIndicatorText { get; set; }
            public string RunningModeIndicatorTip { get; set; }

            public UIEnableState ServiceRunningState { get; set; }
            /// <summary>
            /// Always reports foreground and ignores flash requests, so window state plays no part
            /// in any case.
            /// </summary>
            public bool IsInForeground() { return true; }
            public void SetMainFormTaskBarFlashNotificationState(bool start) { }
        }
    }
}
