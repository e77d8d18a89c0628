/*
 * Checks how the console starts the service, connects to it and watches it. One test stops the
 * service, then repeats by hand the connect and startup handshake that ServiceFixture.Connect
 * does. It then builds the settings, file types, schedule and locations helpers in the order of
 * the handshake's first load. The status tests run inside ServiceFixture.OnUiThread and call Pump,
 * because the status presenter's timer ticks on that thread. StatusView keeps what the presenter
 * sets on the main window's controls and status bar, and another test stops the service under a
 * connected BackEnd to check that Start and Abort still return.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.Threading;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    [Collection("Service")]
    public class ServiceStartTests
    {
        /// <summary>
        /// Shared with the other "Service" classes; these tests stop the service themselves.
        /// </summary>
        readonly ServiceFixture _service;

        public ServiceStartTests(ServiceFixture service)
        {
            _service = service;
        }

        // The console starts the stopped service, connects, completes the handshake and loads its data.
        [Fact]
        public void ConsoleStartsTheServiceAndLoadsItsData()
        {
            // With the service stopped, the connection below has to start it.
            _service.StopService();
            var backEnd = new BackEnd();
            var handshake = new ManualResetEventSlim();
            // The handler is attached before Connect and NotifyWhenStartupComplete, the same order
            // the fixture's Connect uses.
            backEnd.StartupComplete += handshake.Set;
            backEnd.Connect();
            backEnd.NotifyWhenStartupComplete();

            // Waits at most Patience, 60 seconds, for the handshake's event.
            Assert.True(handshake.Wait(ServiceFixture.Patience));
            Assert.Null(backEnd.InitialisationException);
            Assert.False(backEnd.Initialising());
            Assert.Equal(ServiceControllerStatus.Running, backEnd.ServiceControllerStatus);

            // The handshake's first load, as Program.OnDelayUpdateUIElements does it.
            var settings = new SettingsModel();
            // The helpers are not kept, so their constructors alone are what load the settings and
            // file types from the service.
            new SettingsPersistencyHelper(settings, backEnd);
            var fileTypes = new FileTypesModel();
            new FileTypesPersistencyHelper(fileTypes, backEnd);
            Assert.True(backEnd.GetAboutDetails(out AboutDetails about, false));
            // The state directory was emptied when the fixture was built, so the service reports
            // it is not registered.
            Assert.False(about.IsRegistered);
            new SchedulePersistencyMediator(new ScheduleModel(), backEnd);
            var locations = new LocationsModel(backEnd, settings, fileTypes, backEnd);
            bool listed = false;
            // The flag shows that InitialiseLocations raised LocationsChanged once the list was
            // loaded.
            locations.LocationsChanged += () => listed = true;
            locations.InitialiseLocations();
            Assert.True(listed);
        }

        // A Ready service with no folders: evaluation mode, "no locations", only adding folders enabled.
        [Fact]
        public void ReadyServiceWithoutFoldersOffersOnlyAddingFolders()
        {
            ServiceFixture.OnUiThread(() =>
            {
                var view = new StatusView();
                // The checks follow without any pumping, so the first status update is applied
                // within OnStartStatusUpdates itself.
                StatusPresenter(_service.Connect(), view).OnStartStatusUpdates();

                Assert.Equal(Resources.StatusChangeModeEvaluationText, view.ModeText);
                Assert.Equal(Resources.StatusChangeNoLocations, view.StatusText);
                Assert.Equal(AddLocationsRule.ADD_LOCATIONS_ENABLED, view.ServiceRunningState.ruleAddLocations);
                Assert.False(view.ServiceRunningState.allowStartStopButton);
                Assert.Equal(Resources.StartButtonText, view.ServiceRunningState.startStopButtonText);
                // Only adding folders is allowed; start/stop and preferences stay off.
                Assert.False(view.ServiceRunningState.allowPreferences);
            });
        }

        // A stopped service disables everything and is reported once; Restart brings it back.
        [Fact]
        public void StoppedServiceIsReportedOnceAndRestartReconnects()
        {
            ServiceFixture.OnUiThread(() =>
            {
                BackEnd backEnd = _service.Connect();
                var view = new StatusView();
                Presenter.ServiceStatus status = StatusPresenter(backEnd, view);
                int reported = 0;
                // Counts how often the presenter raises its stopped event.
                status.ShowServiceStoppedView += () => reported++;
                status.OnStartStatusUpdates();

                _service.StopService();
                // Pumps messages until the stopped event has been raised, for at most 60 seconds.
                ServiceFixture.Pump(() => reported > 0, ServiceFixture.Patience);
                // A null condition pumps for the full 1.5 seconds, giving later timer ticks the
                // chance to report the stop again; the count must still be 1.
                ServiceFixture.Pump(null, TimeSpan.FromSeconds(1.5));
                Assert.Equal(1, reported);
                Assert.Equal(Resources.StatusChangeInitialising, view.StatusText);
                Assert.Equal(AddLocationsRule.ADD_LOCATIONS_DISABLED, view.ServiceRunningState.ruleAddLocations);

                // The Restart button (Presenter.ServiceStopped, wired by Program).
                backEnd.ReconnectFromUI();
                // ReconnectFromUI on the BackEnd and then OnRestartService; pumping goes on until
                // the status text shows "no locations" again, the text of a Ready service.
                status.OnRestartService();
                ServiceFixture.Pump(() => view.StatusText == Resources.StatusChangeNoLocations, ServiceFixture.Patience);
                Assert.Equal(ServiceControllerStatus.Running, backEnd.ServiceControllerStatus);
            });
        }

        // A service that goes away behind a connected console is a pipe error, and Start and Abort still return.
        [Fact]
        public void LostPipeIsReportedAsAPipeError()
        {
            BackEnd backEnd = _service.Connect();
            // The BackEnd still holds its connection to a service that has now stopped.
            _service.StopService();

            backEnd.Start();
            // Neither call may throw or hang; reaching the next line shows both returned.
            backEnd.Abort();

            Assert.True(ServiceFixture.Status(backEnd).PipeError);
        }

        static Presenter.ServiceStatus StatusPresenter(BackEnd backEnd, StatusView view)
        {
            // The same StatusView serves as both the status view and the status bar, and the
            // BackEnd fills both back-end parameters; the other two collaborators are null.
            return new Presenter.ServiceStatus(view, view, null, backEnd, backEnd, null, new ScheduleModel(), new StopwatchesUI());
        }

        /// <summary>The main window's start/stop controls and status bar.</summary>
        class StatusView : View.IServiceStatus, IStatusBar
        {
            /// <summary>
            /// The enable state the presenter sets, read by the tests for the add-folders rule,
            /// start/stop button and preferences.
            /// </summary>
            public UIEnableState ServiceRunningState { get; set; }
            /// <summary>
            /// Always in the foreground, so the stub never asks for taskbar flashing to be shown to
            /// the user.
            /// </summary>
            public bool IsInForeground() { return true; }
            public void SetMainFormTaskBarFlashNotificationState(bool start) { }
            public string StatusText { get; set; }
            public string ModeText { get; set; }
            public bool ActivityIndicatorVisible { get; set; }
            /// <summary>
            /// Setters with empty bodies take values the tests never check.
            /// </summary>
            public Bitmap ActivityIndicator { set { } }
            public bool ActivityTextVisible { set { } }
            public bool StatusTextVisible { set { } }
            public bool StatusTextSeparatorVisible { set { } }
            public bool ErrorButtonVisible { set { } }
            public string ErrorButtonText { set { } }
            public IStatusBarButtonClickHandler ErrorButtonHandler { set { } }
            public string ActivityText { set { } }
            public bool ReclaimedTextVisible { set { } }
            public string ReclaimedText { set { } }
            public bool StatusInformationIconVisible { set { } }
            public Bitmap StatusInformationIcon { set { } }
            public bool ModeTextVisible { set { } }
            public string ModeTip { set { } }
            public bool InitialisationSensitiveMenusEnabled { set { } }
            public Bitmap RunningModeIndicator { set { } }
            public bool RunningModeIndicatorVisible { set { } }
            public string RunningModeIndicatorText { set { } }
            public string RunningModeIndicatorTip { set { } }
        }
    }
}
