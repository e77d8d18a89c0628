/*
 * Polls the back-end service model every 500 ms through a WinForms timer and keeps the latest
 * ServiceStatusData snapshot. Each poll passes this presenter to a chain of status elements, which
 * read its properties and drive the start/stop view and the status bar. The locations view pushes
 * selection counts and flags through the On...Changed handlers, and the chain reads them back
 * through the matching properties. After the chain runs, and once the model is no longer
 * initialising, scan-completion handling goes to a StateNotifier subscriber if one is attached.
 * Otherwise this presenter raises the report, no-access and no-files events itself. Start, stop
 * and restart calls also drive the stopwatches UI, and the view's timings come from there.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ServiceProcess;
using SharedCS.Locations;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Properties;
using SharedCS;
using SharedCS.Presenter;
using SharedCS.RegistrationEntry.Model;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// One object serves as the chain helper, the scan finaliser, the scan-count source and the
    /// application state, so all of them see the same polled snapshot.
    /// </summary>
    public class ServiceStatus : IStatusChainHelper, SharedCS.ScanCompletion.IScanFinaliser, SharedCS.ScanCompletion.IScanCounts, SharedCS.IApplicationState
    {
        private readonly IRegisterProduct _regModel;
        private readonly FileServerFrontEnd.Model.IServiceStatus _serviceModel;
        private readonly ISchedule _scheduleModel;
        /// <summary>
        /// Also exposed as StartStopButtonsView. UpdateStates checks it to see whether the main
        /// form has been disposed.
        /// </summary>
        private FileServerFrontEnd.View.IServiceStatus _view;
        private IStatusBar _statusBarView;
        /// <summary>
        /// Remembers which activity image is showing, so ShowActivityIndicatorIfNecessary and
        /// ShowPausedIndicatorIfNecessary touch the status bar only when the state actually
        /// changes.
        /// </summary>
        private StatusBarActivityState _statusBarActivityState;
        private StatusChainRoot _statusChain;
        /// <summary>
        /// When true, UpdateStates still polls the back end but skips the chain and completion
        /// handling. PauseStatusLoop sets it, and OnRestartService clears it.
        /// </summary>
        private bool _pauseServiceLoop;
        /// <summary>
        /// This field and the six after it hold only the last values pushed by the handlers wired
        /// in ConnectToLocationsNotifications. They stay zero or false until the first notification
        /// arrives.
        /// </summary>
        private int _numIncludeLocationsSet;
        private int _numLocationsSelected;
        private bool _singleLocationSelectedPathExists;
        private bool _singleLocationSelectedIsRootPathWithSubfolders;
        private bool _activeRootLocationsSelected;
        private bool _inactiveRootLocationsSelected;
        private bool _allRootLocationsInactive;
        /// <summary>
        /// Stored only for readers of CountdownTimer. Nothing in this class creates or starts it.
        /// </summary>
        private LicenceWaitCountdownTimer _licenceWaitCountdownTimer;
        /// <summary>
        /// Replaced as a whole by every poll in UpdateFromBackEnd. Every property that reads it
        /// reflects only the latest tick.
        /// </summary>
        private ServiceStatusData _serviceStatusData;
        private IStopwatchesUI _stopwatchesUI;
        /// <summary>
        /// A System.Windows.Forms timer, so OnTimer runs on the UI thread and the chain can touch
        /// controls directly.
        /// </summary>
        private Timer _timer = new Timer();

        public delegate void AboutToShowReportCompleteMessageBoxHandler();
        public delegate void DetailedScanStopOrPauseDelegate(bool scanFoundFiles);
        public delegate void MessageHandler();
        public delegate void ShowAccessDeniedViewHandler();
        public delegate void ShowBadConfigDataViewHandler();
        public delegate void ShowFatalErrorViewHandler();
        public delegate void ShowServiceStoppedViewHandler();

        /// <summary>
        /// Builds the chain and sets up the timer but does not start it. Polling begins only with
        /// OnStartStatusUpdates.
        /// </summary>
        public ServiceStatus(FileServerFrontEnd.View.IServiceStatus view, IStatusBar statusBarView, View.ILocations locationsView, IRegisterProduct regModel, FileServerFrontEnd.Model.IServiceStatus serviceModel,
            Model.ILocations locationsModel, ISchedule scheduleModel, IStopwatchesUI stopwatchesUI)
        {
            _regModel = regModel;
            _scheduleModel = scheduleModel;
            _serviceModel = serviceModel;
            _view = view;
            _statusBarView = statusBarView;
            _pauseServiceLoop = false;
            // The chain must exist before any tick, because UpdateStates calls it unconditionally
            // when the loop is not paused.
            CreateStatusChainOfResponsibility();

            // set up the main timer
            _timer.Interval = 500;
            _timer.Tick += OnTimer;
            _stopwatchesUI = stopwatchesUI;
        }

        /// <summary>
        /// Raised by OnStop for unregistered or single-pass runs. The argument is false only when a
        /// registered single-pass run's scan found no files.
        /// </summary>
        public event DetailedScanStopOrPauseDelegate HandleDetailedScanStopDelegate;

        /// <summary>
        /// Starting the timer also triggers one immediate poll, so the view does not wait 500 ms
        /// for its first state. Repeat calls skip this and only redo the stopwatch check.
        /// </summary>
        public void OnStartStatusUpdates()
        {
            if (!_timer.Enabled)
            {
                _timer.Start();
                UpdateStates();
            }

            // Reads the live state from the model rather than the snapshot, since the snapshot may
            // not have been refreshed yet.
            if (RCStates.Optimizing == _serviceModel.GetRCStates() || RCStates.WaitSchedule == _serviceModel.GetRCStates())
            {
                _stopwatchesUI.StartStopwatches(false, this);
            }
        }

        public void ResyncStopwatches()
        {
            _stopwatchesUI.ResyncStopwatches(this);
        }

        /// <summary>
        /// On the first start of a registered product whose service runs as LocalSystem, the config
        /// warning is raised and the start is abandoned. The start goes ahead only if the warning
        /// has already been shown or no handler is attached.
        /// </summary>
        public void OnStart()
        {
            if (Registered && _serviceModel.IsServiceConfiguredAsLocalSystem && !_serviceModel.GetFirstOptimizationWarningShown() && ShowServiceConfigWarning != null)
            {
                ShowServiceConfigWarning();
                return;
            }

            // Asks for a resync only when the service reports Ready. In any other state the
            // stopwatches are told to continue their existing timings.
            bool resync = RCStates.Ready == _serviceModel.GetRCStates();
            _stopwatchesUI.StartWithResyncOrContinue(resync, this);
            _serviceModel.Start();
        }

        /// <summary>
        /// Unregistered and single-pass runs hand the stop to HandleDetailedScanStopDelegate
        /// subscribers and do nothing without one. A registered continuous run is paused, aborted
        /// and reset directly on the model.
        /// </summary>
        public void OnStop()
        {
            if (!Registered || (Registered && !OptimizationRunningMode))
            {
                DetailedScanStopOrPauseDelegate stopDelegate = HandleDetailedScanStopDelegate;
                if (stopDelegate != null)
                {
                    // Defaults to true, so unregistered runs always pass true. Only a registered
                    // single-pass run asks the model whether files were found.
                    bool scanFoundFiles = true;
                    if (Registered && !OptimizationRunningMode && !_serviceModel.ScanFoundFiles())
                    {
                        scanFoundFiles = false;
                    }
                    stopDelegate(scanFoundFiles);
                }
            }
            else if (Registered && OptimizationRunningMode)
            {
                _serviceModel.Pause();
                _serviceModel.Abort();
                _serviceModel.ResetCurrentRunWithAbort();
            }
        }

        public void OnNumIncludeLocationsSetChanged(int numLocations)
        {
            _numIncludeLocationsSet = numLocations;
        }

        public void OnNumLocationsSelectedChanged(int numLocationsSelected)
        {
            _numLocationsSelected = numLocationsSelected;
        }

        public void OnSingleLocationSelectedPathExistsChanged(bool singleLocationSelectedPathExists)
        {
            _singleLocationSelectedPathExists = singleLocationSelectedPathExists;
        }

        public void OnSingleLocationSelectedIsRootPathWithSubfolders(bool singleLocationSelectedIsRootPathWithSubfolders)
        {
            _singleLocationSelectedIsRootPathWithSubfolders = singleLocationSelectedIsRootPathWithSubfolders;
        }

        public void OnActiveRootLocationsSelected(bool areActiveRootLocations)
        {
            _activeRootLocationsSelected = areActiveRootLocations;
        }

        public void OnInactiveRootLocationsSelected(bool areInactiveRootLocations)
        {
            _inactiveRootLocationsSelected = areInactiveRootLocations;
        }

        public void OnAllRootLocationsInactive(bool allRootLocationsInactive)
        {
            _allRootLocationsInactive = allRootLocationsInactive;
        }

        /// <summary>
        /// Clears the loop pause. If the service is optimising or waiting for a schedule slot, it
        /// restarts the stopwatches with true, whereas OnStartStatusUpdates passes false.
        /// </summary>
        public void OnRestartService()
        {
            _pauseServiceLoop  = false;

            if (RCStates.Optimizing == _serviceModel.GetRCStates() || RCStates.WaitSchedule == _serviceModel.GetRCStates())
            {
                _stopwatchesUI.StartStopwatches(true, this);
            }
        }

        public void PauseStopwatches()
        {
            _stopwatchesUI.PauseStopwatches();
        }

        public void StartStopwatches()
        {
            _stopwatchesUI.StartStopwatches(false, this);
        }

        public void ShowActivityIndicatorIfNecessary()
        {
            if (_statusBarActivityState != StatusBarActivityState.ACTIVE)
            {
                _statusBarView.ActivityIndicator = ImageResources.activity;
                _statusBarView.ActivityIndicatorVisible = true;
                _statusBarActivityState = StatusBarActivityState.ACTIVE;
            }
        }

        /// <summary>
        /// Unregistered products hide the indicator. Registered ones show the loop image for
        /// continuous optimisation or the single-pass image otherwise, each with its tooltip.
        /// </summary>
        public void ShowRunningModeIndicatorIfNecessary()
        {
            if (Registered)
            {
                if (OptimizationRunningMode)
                {
                    _statusBarView.RunningModeIndicator = ImageResources.autoLoop;
                    _statusBarView.RunningModeIndicatorTip = Resources.StatusChangeRunningModeLoopAutomaticallyTip;
                }
                else
                {
                    _statusBarView.RunningModeIndicator = ImageResources.singlePass;
                    _statusBarView.RunningModeIndicatorTip = Resources.StatusChangeRunningModeSinglePassTip;
                }
                _statusBarView.RunningModeIndicatorVisible = true;
            }
            else
            {
                _statusBarView.RunningModeIndicatorVisible = false;
            }
        }

        public void ShowPausedIndicatorIfNecessary()
        {
            if (StatusBarActivityState.PAUSED != _statusBarActivityState)
            {
                _statusBarView.ActivityIndicator = ImageResources.activityPaused;
                _statusBarView.ActivityIndicatorVisible = true;
                _statusBarActivityState = StatusBarActivityState.PAUSED;
            }
        }

        /// <summary>
        /// Snapshot values from the last poll. ServiceControllerStatus, PausePending and
        /// Initialising instead query the model on every read.
        /// </summary>
        public RCStates RCStatus => _serviceStatusData.RCStatus;

        public LicenceModelState LMStates => _serviceStatusData.LMState;

        public ServiceControllerStatus ServiceControllerStatus => _serviceModel.ServiceControllerStatus;

        public bool OptimizationRunningMode => _serviceStatusData.OptimizationRunningMode;

        public ConfigError RCConfigError => _serviceStatusData.RCConfigError;

        public bool PausePending => _serviceModel.IsPausePending();

        public bool PauseStatusLoop
        {
            get => _pauseServiceLoop;
            set => _pauseServiceLoop = value;
        }

        public FileServerFrontEnd.View.IServiceStatus StartStopButtonsView => _view;

        /// <summary>
        /// True once the last notification reported at least one included location. Zero, or no
        /// notification yet, gives false.
        /// </summary>
        public bool LocationsAreSet => _numIncludeLocationsSet > 0; 

        public int NumLocationsSelected => _numLocationsSelected;

        public bool SingleLocationSelectedPathExists => _singleLocationSelectedPathExists;

        public bool SingleLocationSelectedIsRootPathWithSubfolders => _singleLocationSelectedIsRootPathWithSubfolders;

        public bool ActiveRootLocationsSelected => _activeRootLocationsSelected;

        public bool InactiveRootLocationsSelected => _inactiveRootLocationsSelected;

        public bool AllRootLocationsInactive => _allRootLocationsInactive;

        public IStatusBar StatusBarView => _statusBarView;

        /// <summary>
        /// A run counts as continuous when the schedule's current profile is the default or there
        /// is no profile.
        /// </summary>
        public bool ContinuousRunning => _scheduleModel.CurrentProfileNameIdPair.IsDefaultOrNoProfile();

        public bool Initialising => _serviceModel.Initialising();

        public bool Registered => _serviceStatusData.Registered;

        /// <summary>
        /// Parses the snapshot string with RoundtripKind: a trailing Z gives a UTC value, and an
        /// explicit offset is converted to local time. Any parse failure, including a null string,
        /// yields null instead of throwing.
        /// </summary>
        public DateTime? NextTimeSlotStartDateTime
        {
            get
            {
                string startTimeSlotString = _serviceStatusData.NextTimeSlotStartTimeStr;
                try
                {
                    return DateTime.Parse(startTimeSlotString, null, System.Globalization.DateTimeStyles.RoundtripKind);
                }
                catch (Exception )
                {
                    return null;
                }
            }
        }

        public string NextTimeSlotStartDate
        {
            get
            {
                var nextTimeSlotStartTime = NextTimeSlotStartDateTime;
                // Uses the current culture's long date pattern. Returns empty when the string
                // cannot be parsed, as does the short-time sibling below.
                return nextTimeSlotStartTime == null ? "" : nextTimeSlotStartTime.Value.ToString("D");
            }
        }

        public string NextTimeSlotStartTime
        {
            get
            {
                var nextTimeSlotStartTime = NextTimeSlotStartDateTime;
                return nextTimeSlotStartTime == null ? "" : nextTimeSlotStartTime.Value.ToString("t");
            }
        }

        /// <summary>
        /// Same parsing and null-on-failure rule as NextTimeSlotStartDateTime, applied to the
        /// anti-thrashing end string.
        /// </summary>
        public DateTime? NextAntiThrashingEndDateTime
        {
            get
            {
                string antiThrashingEndTimeString = _serviceStatusData.NextAntiThrashingEndDateTimeStr;
                try
                {
                    return DateTime.Parse(antiThrashingEndTimeString, null, System.Globalization.DateTimeStyles.RoundtripKind);
                }
                catch (Exception )
                {
                    return null;
                }
            }
        }

        public string NextAntiThrashingEndDate
        {
            get
            {
                var nextAntiThrashingEndTime = NextAntiThrashingEndDateTime;
                return nextAntiThrashingEndTime == null ? "" : nextAntiThrashingEndTime.Value.ToString("D");
            }
        }

        public string NextAntiThrashingEndTime
        {
            get
            {
                var nextAntiThrashingEndTime = NextAntiThrashingEndDateTime;
                return nextAntiThrashingEndTime == null ? "" : nextAntiThrashingEndTime.Value.ToString("t");
            }
        }

        public TimeSlotStates TimeSlotState => _serviceStatusData.TimeSlotState;

        /// <summary>
        /// Always two entries: the current run's elapsed time first, then the total, both taken
        /// from the stopwatches UI rather than the back end.
        /// </summary>
        public List<string> TotalRunningTimes => new List<string> { _stopwatchesUI.CurrentElapsedTime(), _stopwatchesUI.TotalElapsedTime() };

        /// <summary>
        /// Splits the hyphen-joined counts string, so "5-3-12" gives ["5","3","12"]. An empty
        /// string yields one empty entry.
        /// </summary>
        public List<string> FileCounts => new List<string>(_serviceStatusData.FileCountsStr.Split('-'));

        public string RunningMode => Registered ? Resources.ServiceStatusOptimizingRunMode : Resources.ServiceStatusAnalyzingRunMode;

        public bool PipeError => _serviceStatusData.PipeError;
        
        public static string SummaryMessageTextStr(string fileCount, string reclaimedSize)
        {
            return string.Format(Resources.MsgBoxReportReadyText, fileCount, reclaimedSize);
        }

        public static string SummaryMessageSinglePassTextStr(string reclaimedSize)
        {
            return string.Format(Resources.MsgBoxSinglePassReportReadyText, reclaimedSize);
        }

        /// <summary>
        /// Needs at least three file counts and two sizes, otherwise returns empty. With counts
        /// "5-3-12" it uses "12" and the first formatted size.
        /// </summary>
        public string SummaryMessageText
        {
            get
            {
                List<string> fileCounts = FileCounts;
                List<string> reclaimedSizes = ReclaimedFilesizes;
                if (fileCounts.Count > 2 && reclaimedSizes.Count > 1)
                {
                    return SummaryMessageTextStr(fileCounts[2], reclaimedSizes[0]);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Needs at least two size entries, otherwise returns empty, and uses only the first.
        /// </summary>
        public string SummaryMessageSinglePassText
        {
            get
            {
                List<string> reclaimedSizes = ReclaimedFilesizes;
                if (reclaimedSizes.Count > 1)
                {
                    return SummaryMessageSinglePassTextStr(reclaimedSizes[0]);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Each hyphen-separated part is passed through NumUtils.FormatByteSize, so the entries are
        /// display strings, not raw numbers.
        /// </summary>
        public List<string> ReclaimedFilesizes
        {
            get
            {
                List<string> returnList = new List<string>();
                foreach (string str in _serviceStatusData.ReclaimedFileSizesStr.Split('-'))
                {
                    returnList.Add(NumUtils.FormatByteSize(str));
                }
                return returnList;
            }
        }

        /// <summary>
        /// While this has any subscriber, completion handling is left to it and none of the message
        /// events below are raised.
        /// </summary>
        public event SharedEvents.StateNotifierDelegate StateNotifier;

        public void AddStateNotifierDelegate(SharedEvents.StateNotifierDelegate stateNotifier)
        {
            StateNotifier += stateNotifier;
        }

        public void RemoveStateNotifierDelegate(SharedEvents.StateNotifierDelegate stateNotifier)
        {
            StateNotifier -= stateNotifier;
        }

        /// <summary>
        /// Evaluation reports are for unregistered products whose service is running and in the
        /// Ready state.
        /// </summary>
        public bool StateOKToDisplayEvaluationReport()
        {
            return !Registered &&
                   ServiceControllerStatus == ServiceControllerStatus.Running &&
                   RCStatus == RCStates.Ready;
        }

        /// <summary>
        /// Single-pass reports need a registered product outside continuous mode, with the service
        /// running and Ready.
        /// </summary>
        public bool StateOKToDisplaySinglePassReport()
        {
            return Registered && 
                   !OptimizationRunningMode &&
                   ServiceControllerStatus == ServiceControllerStatus.Running &&
                   RCStatus == RCStates.Ready;
        }

        /// <summary>
        /// A finished scan's report can show in the states of either kind of run.
        /// </summary>
        public bool StateOKToDisplayReport()
        {
            return StateOKToDisplayEvaluationReport() || StateOKToDisplaySinglePassReport();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            UpdateStates();
        }

        private void UpdateFromBackEnd()
        {
            // The out parameter replaces the whole snapshot each tick.
            _serviceModel.UpdateStatusData(out _serviceStatusData);
        }

        /// <summary>
        /// Polling runs even while the loop is paused, so the getters stay current. Only the chain
        /// and completion notifications are suspended.
        /// </summary>
        private void UpdateStates() 
        {
            UpdateFromBackEnd();

            if (!_pauseServiceLoop)
            {
                _statusChain.HandleStatusChange(this);

                TriggerStateLogicIfStartingUp();
            }

            // DoEvents keeps the UI responsive during the tick, but it can re-enter event handlers
            // before this method returns. Under Mono it would also swallow the quit message of a
            // main window closed during this tick, so it is skipped once that window is gone.
            if (!(_view is Form mainForm && mainForm.IsDisposed))
                Application.DoEvents();
        }

        /// <summary>
        /// Runs on every unpaused tick once the model is no longer initialising. While the
        /// completion flag stays set, the notifier or message events fire again every 500 ms until
        /// ResetDetailedScanCompleteFlag clears it in the back end.
        /// </summary>
        private void TriggerStateLogicIfStartingUp()
        {
            if (!Initialising)
            {
                SharedEvents.StateNotifierDelegate stateNotifier = StateNotifier;
                if (null != stateNotifier)
                {
                    // let the application handle the scan completion state
                    stateNotifier();
                }
                else if (!PipeError)
                {
                    // get the optimize complete flag
                    SharedCS.ScanCompletion.DetailedScanCompleteStatus completedFlag;
                    try
                    {
                        // If reading the flag throws, completion handling is dropped for this
                        // tick, and the next tick tries again.
                        completedFlag = _serviceStatusData.DetailedScanComplete;
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Nothing is reported before the first scan, or when the service is in fatal
                    // error.
                    if (SharedCS.ScanCompletion.DetailedScanCompleteStatus.NOSCANYET != completedFlag &&
                        RCStates.FatalError != RCStatus)
                    {
                        if (SharedCS.ScanCompletion.DetailedScanCompleteStatus.COMPLETE == completedFlag)
                        {
                            // Only a full completion pauses the total stopwatch and resets the
                            // current one. The NOACCESS and NOFILES results leave both running.
                            _stopwatchesUI.PauseTotalAndResetCurrent();
                        }

                        // Scan is complete, notify about what was found
                        if (AboutToShowReportCompleteMessageBox != null &&
                                (ShowNoFilesFoundMessage == null ||
                                 OptimizationRunningMode ||
                                 SharedCS.ScanCompletion.DetailedScanCompleteStatus.NOFILES != completedFlag))
                        {
                            AboutToShowReportCompleteMessageBox();
                        }

                        // show the message
                        if (ShowDetailedScanCompleteMessage != null && 
                            SharedCS.ScanCompletion.DetailedScanCompleteStatus.COMPLETE == completedFlag)
                        {
                            ShowDetailedScanCompleteMessage();
                        }
                        else if (ShowNoAccessibleLocationsMessage != null && 
                            SharedCS.ScanCompletion.DetailedScanCompleteStatus.NOACCESS == completedFlag)
                        {
                            ShowNoAccessibleLocationsMessage();
                        }
                        else if (ShowNoFilesFoundMessage != null && !OptimizationRunningMode &&
                            SharedCS.ScanCompletion.DetailedScanCompleteStatus.NOFILES == completedFlag)
                        {
                            ShowNoFilesFoundMessage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The elements are registered in this order. StatusChainRoot receives each one through
        /// AddChainElement and is handed this presenter on every tick.
        /// </summary>
        private void CreateStatusChainOfResponsibility()
        {
            _statusChain = new StatusChainRoot();
            _statusChain.AddChainElement(new StatusChainElementInitialising());
            _statusChain.AddChainElement(new StatusChainElementInitial());
            _statusChain.AddChainElement(new StatusChainElementInitialWithFolders());
            _statusChain.AddChainElement(new StatusChainElementInitialWithFoldersUserSchedule());
            _statusChain.AddChainElement(new StatusChainElementOptimizing());
            _statusChain.AddChainElement(new StatusChainElementPausing());
            _statusChain.AddChainElement(new StatusChainElementWaitSchedule());
            _statusChain.AddChainElement(new StatusChainElementLicenceExpired());
            _statusChain.AddChainElement(new StatusChainElementStoppedByUser());
            _statusChain.AddChainElement(new StatusChainElementFatalError());
            _statusChain.AddChainElement(new StatusChainElementServiceStopped());
        }

        public event ShowBadConfigDataViewHandler ShowBadConfigDataView;
        public event ShowAccessDeniedViewHandler ShowAccessDeniedView;
        public event ShowFatalErrorViewHandler ShowFatalErrorView;
        public event ShowServiceStoppedViewHandler ShowServiceStoppedView;

        /// <summary>
        /// Each Launch method and ShowServiceStoppedMessage raises its event only when a subscriber
        /// exists, and does nothing otherwise.
        /// </summary>
        public void LaunchBadConfigDataView()
        {
            ShowBadConfigDataViewHandler handler = ShowBadConfigDataView;
            if (handler != null) handler();
        }

        public void LaunchAccessDeniedDataView()
        {
            ShowAccessDeniedViewHandler handler = ShowAccessDeniedView;
            if (handler != null) handler();
        }

        public void LaunchFatalErrorView()
        {
            ShowFatalErrorViewHandler handler = ShowFatalErrorView;
            if (handler != null) handler();
        }

        public void ShowServiceStoppedMessage()
        {
            ShowServiceStoppedViewHandler handler = ShowServiceStoppedView;
            if (handler != null) handler();
        }

        public event MessageHandler ShowServiceConfigWarning;
        public event MessageHandler ShowDetailedScanCompleteMessage;
        public event MessageHandler ShowNoAccessibleLocationsMessage;
        public event MessageHandler ShowNoFilesFoundMessage;
        public event AboutToShowReportCompleteMessageBoxHandler AboutToShowReportCompleteMessageBox;

        /// <summary>
        /// Returns the flag from the last snapshot. A reset made through
        /// ResetDetailedScanCompleteFlag shows up here only after the next poll.
        /// </summary>
        public SharedCS.ScanCompletion.DetailedScanCompleteStatus DetailedScanCompleteFlag()
        {
                return _serviceStatusData.DetailedScanComplete;
        }

        public void ResetDetailedScanCompleteFlag()
        {
            _serviceModel.ResetDetailedScanCompleteFlag();
        }

        public bool MainFormIsInForeground()
        {
            return _view.IsInForeground();
        }

        public void SetMainFormTaskBarFlashNotificationState(bool start)
        {
            _view.SetMainFormTaskBarFlashNotificationState(start);
        }

        /// <summary>
        /// The handlers only overwrite fields, so a second call leaves duplicate subscriptions that
        /// store the same values twice.
        /// </summary>
        public void ConnectToLocationsNotifications(LocationsStateNotificationDelegate locsDelegate)
        {
            locsDelegate.LocationSelectionSizeChanged += OnNumLocationsSelectedChanged;
            locsDelegate.TotalNumberIncludedLocationsChanged += OnNumIncludeLocationsSetChanged;
            locsDelegate.SinglePathIsSelectedWhichExistsOnTheFileSystem += OnSingleLocationSelectedPathExistsChanged;
            locsDelegate.SinglePathIsSelectedWhichIsRootPathWithSubfolders += OnSingleLocationSelectedIsRootPathWithSubfolders;
            locsDelegate.ActiveRootLocationsSelected += OnActiveRootLocationsSelected;
            locsDelegate.InactiveRootLocationsSelected += OnInactiveRootLocationsSelected;
            locsDelegate.AllRootLocationsInactive += OnAllRootLocationsInactive;
        }

        public LicenceWaitCountdownTimer CountdownTimer
        {
            get => _licenceWaitCountdownTimer;
            set => _licenceWaitCountdownTimer = value;
        }

        /// <summary>
        /// The raw running-times string from the snapshot, unlike TotalRunningTimes, which is
        /// formatted by the stopwatches UI.
        /// </summary>
        public string StatusDataRunningTimes => _serviceStatusData.TotalRunningTimesStr;
    }
}
