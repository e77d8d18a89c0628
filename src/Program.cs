/*
 * Starts the desktop front end as a single instance and connects its model-view-presenter objects.
 * Main takes a named mutex. A second copy does not start; it brings the first copy's window
 * forward and exits with code 3. The first copy creates the BackEnd and starts its connection. It
 * then builds every model, view and presenter into static fields in a fixed order and subscribes
 * presenters to view and model events. After that it either runs the main dialog or, given
 * /unregister, unregisters the product without showing any UI. Once the dialog is shown, the back
 * end reports that startup is complete. That report is marshalled to the UI thread and ends in
 * OnDelayUpdateUIElements, which either closes the application on a startup error or attaches the
 * persistence helpers. Global exception handlers write to the Windows event log, show a message
 * and exit.
 */
using System;
using System.Windows.Forms;

using System.Diagnostics;

using SharedCS;
using SharedCS.FileTypes;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Presenter;
using SharedCS.Settings;
using SharedCS.LicenceDialog;
using SharedCS.ScanCompletion;
using SharedCS.Report;
using SharedCS.Report.MVPs.Model;
using SharedCS.Report.MVPs.Presenter;
using System.Threading;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using AssemblyUtils;
using FileServerShared;

namespace FileServerFrontEnd
{
    /// <summary>
    /// All collaborators live in static fields so the Create and Register methods can reach each
    /// other without parameters. Each field stays null until its Create method runs, which is why
    /// all creation must finish before RegisterPresenterHandlers runs.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Multicast shutdown hook. CreateModels adds ExitApplication to it. When ExitApplication
        /// is called off the UI thread, it posts this same delegate to the dialog, so invoking the
        /// hook from any thread ends in one UI-thread shutdown.
        /// </summary>
        public delegate void MainDlgShutdownNotification();
        public static MainDlgShutdownNotification MainDlgShutdown;
        /// <summary>
        /// One-shot startup hook raised at the end of OnDelayUpdateUIElements. Its only handler
        /// removes itself before running, so the About check for expiry happens at most once, even
        /// when that method runs again after a configuration reset.
        /// </summary>
        private delegate void ShowAboutDlgOnStartupHandler();
        private static event ShowAboutDlgOnStartupHandler ShowAboutDlgOnStartup;

        /// <summary>
        /// Created already owned in Main; createdNew tells whether this process is the first
        /// instance. It is kept in a static field and passed to GC.KeepAlive after the message
        /// loop, so it stays reachable while the dialog runs.
        /// </summary>
        private static Mutex _mutex;

        /// <summary>
        /// Created in CreateMainDlgMVPs and then used as owner window and event source by many
        /// later Create and Register methods, so that method must run before them. ExitApplication
        /// treats null as meaning the dialog is already gone.
        /// </summary>
        private static MainDialog _mainDlg = null;
        private static Presenter.MainMenu _menuPres;

        private static LocationsModel _locsModel = null;
        private static Locations _locsPres = null;
        private static LocationsMVPDelegate _locationsMVPDelegate = null;

        private static SettingsModel _settingsModel = null;
        private static SettingsPersistencyHelper _settingsPersistencyHelper = null;
        private static SettingsMVPDelegate _settingsMVPDelegate = null;
        private static ISettingsDlg _settingsDlg = null;
        private static ResourceAccessor _resourceAccessor = null;

        private static Presenter.ServiceStatus _serviceStatusPres = null;

        private static FileTypesModel _fileTypesModel = null;
        private static IDetailedFileTypes _detailedFileTypesView = null;
        private static FileTypesMVPDelegate _fileTypesMVPDelegate = null;
        private static FileTypesPersistencyHelper _fileTypesPersistencyHelper = null;

        private static SchedulingMVPDelegate _schedulingMVPDelegate = null;
        private static Presenter.ProfileChooser _scheduleChooserPresenter = null;
        private static ScheduleModel _scheduleModel = null;
        private static SchedulePersistencyMediator _schedulePersistencyMediator = null;

        /// <summary>
        /// The only field built by its initializer, so it exists before Main runs. The
        /// report-complete presenter and the pause-or-finish presenter both receive this one
        /// instance.
        /// </summary>
        private static SharedCS.Report.IViewReport _iViewReport = new ReportViewer.ViewReport();

        private static ReportingMVPDelegate _reportingMVPDelegate = null;

        /// <summary>
        /// A single back-end object handed to many presenters, often in several parameter slots of
        /// the same constructor, so one instance fills several of their roles. Main creates and
        /// connects it before any model exists.
        /// </summary>
        private static BackEnd _backEnd = null;
        private static EnterRegistrationDlg _enterRegDlg = null;
        private static Presenter.EnterRegistration _enterRegPres = null;
        private static EnterRegistrationWarning _enterRegWarning = null;

        private static AboutMVPDelegate _aboutMVPDelegate = null;
        private static LicenceDialogMVP _licenceMVPDelegate = null;

        private static ServiceConfig _serviceConfigPres = null;
        private static ServiceConfigDlg _serviceConfigDlg = null;

        private static ManageProfilesDialog _manageProfilesDlg = null;
        private static Presenter.ManageProfiles _manageProfilesPresenter = null;

        private static ChangeProfileInUseDlg _changeProfileInUseDlg = null;
        private static Presenter.ChangeProfileInUse _changeProfileInUsePresenter = null;

        private static Presenter.BadConfigData _badConfigDataPresenter = null;

        private static Presenter.AccessDenied _accessDeniedPresenter = null;
        private static Presenter.FatalError _fatalErrorPresenter = null;
        private static Presenter.EnterCodeDuringRunWarning _enterCodeDuringRunWarningPresenter = null;
        private static Presenter.ServiceConfigWarning _firstOptRunWarningPresenter = null;
        private static Presenter.ServiceStopped _serviceStoppedPresenter = null;

        private static BrowseURL _browseURLView = null;
        private static Presenter.ProductURL _productURLPresenter = null;

        private static PreferencesDlg _preferencesDlg = null;
        private static Presenter.Preferences _preferencesPresenter = null;

        private static ViewAuditDataDlg _viewAuditDataDlg = null;
        private static Presenter.ViewAuditData _viewAuditDataPresenter = null;

        private static CleanTrackingDataDlg _clearAuditDataDlg = null;
        private static Presenter.TrackingData _clearAuditDataPresenter = null;

        private static Presenter.PauseOrFinishDetailedScan _pauseOrFinishDetailedScanPresenter = null;
        private static Presenter.ReportCompleteMessage _ReportCompleteMessagePresenter = null;
        private static StopwatchesUI _stopwatchesUI = null;

        #region Window visibility management API
        /// <summary>
        /// Win32 imports used only by the second-instance branch of Main, to show and focus the
        /// first instance's main window.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "SetForegroundWindow")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        private static extern bool SetForegroundWindow(System.IntPtr hWnd);
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "ShowWindow")]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        private static extern bool ShowWindow(System.IntPtr hWnd, int state);

        #endregion

        /// <summary>
        /// Hooks the two back-end notifications that drive delayed startup, registers the shutdown
        /// and About-on-startup handlers, and creates the models that later presenter constructors
        /// receive. It must run first in CreateAllSubDialogMVPs, and _backEnd must already exist;
        /// otherwise the first two subscriptions throw.
        /// </summary>
        private static void CreateModels()
        {
            // StartupComplete leads through DelayLoadMVPDataFromServer and the dialog's handshake
            // event to OnDelayUpdateUIElements. ConfigurationReset calls that method directly, so
            // it can run more than once in a session.
            _backEnd.StartupComplete += new BackEnd.StartupCompleteNotification(DelayLoadMVPDataFromServer);
            _backEnd.ConfigurationReset += new BackEnd.ConfigurationResetNotification(OnDelayUpdateUIElements);

            MainDlgShutdown += new MainDlgShutdownNotification(ExitApplication);
            ShowAboutDlgOnStartup += new ShowAboutDlgOnStartupHandler(ShowExpiredAboutDlgOnStartup);
            // The settings and file-types models are built first because the locations model takes
            // both in its constructor.
            _settingsModel = new SettingsModel();
            _fileTypesModel = new FileTypesModel();

            // The back end fills two parameter slots here, serving two separate roles for the
            // locations model.
            _locsModel = new LocationsModel(_backEnd, _settingsModel, _fileTypesModel, _backEnd);
            _scheduleModel = new ScheduleModel();
            _resourceAccessor = ResourceAccessor.Accessor;
        }

        private static void CreateSchedulingMVPDelegate()
        {
            // The scheduling delegate shares the schedule model with the schedule chooser,
            // manage-profiles and change-profile-in-use presenters created later.
            _schedulingMVPDelegate = new SchedulingMVPDelegate(_scheduleModel);
        }

        /// <summary>
        /// Builds the file-types dialog and its presenter with a fixed list of categories, handed
        /// to the presenter in the order written.
        /// </summary>
        private static void CreateFileTypesMVPDelegate()
        {
            //Dialog and view.
            _detailedFileTypesView = new FileTypesDlg(_resourceAccessor);

            // Seven categories. The third constructor argument is true only for PowerPoint, Word
            // and Excel, and false for PDF, JPEG, TIFF and PNG.
            List<FileTypeCategoryItem> fileTypeDetailsList = new List<FileTypeCategoryItem>()
            {
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesPDF,           
                                                       FileTypeCategory.PDF,
                                                       false),
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesPowerpoint,    
                                                       FileTypeCategory.POWERPOINT,
                                                       true),
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesWord,          
                                                       FileTypeCategory.WORD,
                                                       true),
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesExcel,         
                                                       FileTypeCategory.EXCEL,
                                                       true),
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesJPEG,          
                                                       FileTypeCategory.JPEG,
                                                       false),
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesTIFF,          
                                                       FileTypeCategory.TIFF,
                                                       false),
                new FileTypeCategoryItem(SharedCS.Properties.Resources.FileTypesPNG,          
                                                       FileTypeCategory.PNG,
                                                       false) };

            //Presenter.
            _fileTypesMVPDelegate = new FileTypesMVPDelegate(_detailedFileTypesView, _fileTypesModel, fileTypeDetailsList);
        }

        private static void CreateLocationsMVPDelegate()
        {
            _locationsMVPDelegate = new LocationsMVPDelegate(_locsModel, _fileTypesModel, _settingsModel);
        }

        private static void CreateSettingsMVPDelegate()
        {
            //Dialog and view.
            _settingsDlg = new SettingsDlg(_resourceAccessor);

            //Presenter.
            _settingsMVPDelegate = new SettingsMVPDelegate(_settingsDlg, _settingsModel, _resourceAccessor);
        }

        private static void CreateReportingMVPDelegate()
        {
            // Reporting takes only the back end; RegisterManageReportsPresenterHandlers attaches
            // its three launch handlers to main-dialog events.
            _reportingMVPDelegate = new ReportingMVPDelegate(_backEnd);
        }

        private static void CreateAboutMVPDelegate()
        {
            // A named constant makes one positional boolean readable; the final argument, also
            // true, is passed unnamed.
            const bool showCloudLogos = true;
            _aboutMVPDelegate = new AboutMVPDelegate(_backEnd,
                                                     _resourceAccessor,
                                                     Properties.Resources.FileServerEnterpriseFullName,
                                                     showCloudLogos,
                                                     AssemblyProperties.GetVersion(),
                                                     Properties.Resources.ValmeriaCopyright,
                                                     true);
        }

        /// <summary>
        /// Construction comes strictly before registration. RegisterPresenterHandlers reads every
        /// field set by CreateAllSubDialogMVPs and would hit null fields if run first.
        /// </summary>
        private static void InitializeMVPs()
        {
            CreateAllSubDialogMVPs();
            RegisterPresenterHandlers();
        }

        /// <summary>
        /// Order matters. Models come first because presenters take them in their constructors.
        /// CreateMainDlgMVPs comes before anything that takes _mainDlg or _serviceStatusPres. The
        /// report-complete presenter is built before the pause-or-finish presenter that receives
        /// it. The last three steps also subscribe to main-dialog events, so they too need the
        /// dialog to exist.
        /// </summary>
        private static void CreateAllSubDialogMVPs()
        {
            CreateModels();
            CreateSchedulingMVPDelegate();
            CreateFileTypesMVPDelegate();
            CreateLocationsMVPDelegate();
            CreateSettingsMVPDelegate();
            CreateReportingMVPDelegate();
            CreateAboutMVPDelegate();
            CreateMainDlgMVPs();
            CreateProductURLMVPs();
            CreateScheduleDlgMVPs();
            CreateEnterRegistrationDlgMVPs();
            CreateLicenceDlgMVPs();
            CreateServiceConfigDlgMVPs();
            CreateManageProfilesDlgMVPs();
            CreateChangeProfileInUseDlgMVPs();
            CreateDetailedScanStopOrPauseMVPs();
            CreateBadConfigDataDlgMVPs();
            CreateAccessDeniedDlgMVPs();
            CreateFatalErrorDlgMVPs();
            CreateEnterCodeDuringRunWarningMVPs();
            CreateFirstOptRunWarningMVPs();
            CreateServiceStoppedErrorMessageMVPs();
            CreatePreferencesMVPs();
            CreateViewAuditDataMVPs();
            CreateClearAuditDataMVPs();
        }

        /// <summary>
        /// Reached through the dialog's handshake event or directly from ConfigurationReset. If the
        /// back end recorded an initialisation exception, it shows a message, detaches the global
        /// exception handlers and requests shutdown. Otherwise it attaches the persistence helpers,
        /// finishes menu and locations setup and fires the one-shot About check.
        /// </summary>
        public static void OnDelayUpdateUIElements()
        {
            if (_backEnd.InitialisationException != null)
            {
                //Give a specific message for certain types of Exceptions.
                if (_backEnd.InitialisationException is InvalidOperationException)
                {
                    // An InvalidOperationException that wraps a Win32Exception with native code 5,
                    // the Win32 access-denied code, gets the access-denied message. Any other
                    // InvalidOperationException falls through to the generic message below.
                    InvalidOperationException ioe = (InvalidOperationException)_backEnd.InitialisationException;
                    if (ioe.InnerException is System.ComponentModel.Win32Exception)
                    {
                        System.ComponentModel.Win32Exception w32 = (System.ComponentModel.Win32Exception)ioe.InnerException;
                        if (w32 != null && w32.NativeErrorCode == 0x5)
                        {
                            ShowStartupErrorAccessDenied(); //Basically the same types of issues.
                            UnregisterUnhandledExceptionHandlers();
                            // ExitApplication does not stop this method, so return here to skip the
                            // unexpected-error message and the persistency wiring below.
                            ExitApplication();
                            return;
                        }
                    }

                    // For example, an InvalidOperationException with no inner exception, or with a
                    // Win32Exception of any other code, ends here with its own message appended to
                    // the generic text.
                    ShowStartupErrorUnexpectedError(_backEnd.InitialisationException.Message);
                    UnregisterUnhandledExceptionHandlers();
                    ExitApplication();
                    return;
                }
                else
                {
                    // Every exception type other than InvalidOperationException takes the same
                    // generic path and also returns before any persistence wiring.
                    ShowStartupErrorUnexpectedError(_backEnd.InitialisationException.Message);
                    UnregisterUnhandledExceptionHandlers();
                    ExitApplication();
                    return;
                }
            }

            //Register persistency handlers...
            _settingsPersistencyHelper = new SettingsPersistencyHelper(_settingsModel, _backEnd);
            // Persistence helpers subscribe to model change events only after startup without an
            // initialisation exception. Profile changes raised before this point reach no
            // persistence subscriber.
            _settingsModel.SettingsProfilesChanged += _settingsPersistencyHelper.OnSettingsChangeRequiringPersistencyUpdate;
            _fileTypesPersistencyHelper = new FileTypesPersistencyHelper(_fileTypesModel, _backEnd);
            _fileTypesModel.FileTypesProfilesChanged += _fileTypesPersistencyHelper.OnFileTypesChangeRequiringPersistencyUpdate;

            //Other labels...
            _menuPres.OnMenusLoaded();

            // Same pattern for schedules: the mediator is built from the schedule model and the
            // back end and listens for UpdateSchedulePersistency.
            _schedulePersistencyMediator = new SchedulePersistencyMediator(_scheduleModel, _backEnd);
            _scheduleModel.UpdateSchedulePersistency += _schedulePersistencyMediator.OnScheduleChangeRequiringPersistencyUpdate;

            //Kick off initialisation of the Locations UI here to avoid unneccessary 
            //delay loading the main avoid method (because it relies on the profile
            //information having loaded from config.xml, e.g. to know which settings are
            //needed to display data accurately and which should be shared across
            //all locations).
            _locsModel.InitialiseLocations();

            //Display "about" dialog on startup
            if (ShowAboutDlgOnStartup != null)
                ShowAboutDlgOnStartup();
        }

        /// <summary>
        /// Handler for the one-shot startup event. It unsubscribes itself first, then asks the back
        /// end for About details. It opens the About view only when that call succeeds and either
        /// the version has expired or the registration status is LemExpired. A failed call shows
        /// nothing.
        /// </summary>
        private static void ShowExpiredAboutDlgOnStartup()
        {
            ShowAboutDlgOnStartup -= ShowExpiredAboutDlgOnStartup;

            AboutDetails about = new AboutDetails();
            if (_backEnd.GetAboutDetails(out about, false))
            {
                //show only if current version expired or the licence has expired
                if (about.IsExpired || about.RegistrationStatus == RegStatus.LemExpired)
                {
                    _aboutMVPDelegate.OnAbout();
                }
            }
        }

        /// <summary>
        /// Shuts down from any thread. Off the UI thread, it posts MainDlgShutdown to the dialog,
        /// which re-enters this method on the dialog's thread. On the UI thread with a live dialog,
        /// it closes the main view, which ends Application.Run in Main. With no dialog at all, it
        /// calls Application.Exit directly.
        /// </summary>
        private static void ExitApplication()
        {
            if (_mainDlg != null && _mainDlg.InvokeRequired)                
            {
                //if called from a foreign context: invoke the shutdown on the dialog's own thread           
                _mainDlg.BeginInvoke(new MainDlgShutdownNotification(MainDlgShutdown));
            }
            else if(_mainDlg!=null && !_mainDlg.IsDisposed)
            {
                //this is a regular shutdown. close the main dialog.
                _mainDlg.CloseMainView();
            }
            else if (_mainDlg == null)
            {
                //the dialog is going away or has already completely closed: kill the application
                Application.Exit();
            }
        }

        /// <summary>
        /// Handler for the back end's StartupComplete. It starts status updates, then raises the
        /// dialog's BackEndHandshakeComplete, whose subscriber is OnDelayUpdateUIElements, on the
        /// dialog's thread. Invoke blocks the calling thread until the UI thread has run it. A
        /// disposed dialog skips the handshake.
        /// </summary>
        private static void DelayLoadMVPDataFromServer()
        {
            _serviceStatusPres.OnStartStatusUpdates();

            if (!_mainDlg.IsDisposed)
            {
                if (_mainDlg.InvokeRequired)
                    _mainDlg.Invoke(new MainDialog.BackEndHandshakeCompleteNotification(_mainDlg.BackEndHandshakeComplete));
                else
                {
                    if (_mainDlg.BackEndHandshakeComplete != null)
                        _mainDlg.BackEndHandshakeComplete();
                }
            }
        }

        /// <summary>
        /// Creates the main dialog and the presenters that drive it. The service-status presenter
        /// takes the dialog in three slots, the back end in two, and the stopwatch UI. Later
        /// methods read _serviceStatusPres, so this method must precede them. The handshake
        /// subscription here is what lets DelayLoadMVPDataFromServer reach OnDelayUpdateUIElements.
        /// </summary>
        private static void CreateMainDlgMVPs()
        {
            _mainDlg = new MainDialog();
            _menuPres = new Presenter.MainMenu(_mainDlg, _backEnd, _backEnd);
            _locsPres = new Locations(_mainDlg, _locsModel);
            _stopwatchesUI = new StopwatchesUI();
            _serviceStatusPres = new Presenter.ServiceStatus(_mainDlg, _mainDlg, _mainDlg, _backEnd, _backEnd, _locsModel, _scheduleModel, _stopwatchesUI);

            _mainDlg.BackEndHandshakeComplete += new MainDialog.BackEndHandshakeCompleteNotification(OnDelayUpdateUIElements);
        }

        private static void CreateProductURLMVPs()
        {
            _browseURLView = new BrowseURL();
            _productURLPresenter = new ProductURL(_browseURLView, _backEnd);
        }

        private static void CreateScheduleDlgMVPs()
        {
            _scheduleChooserPresenter = new Presenter.ProfileChooser(_mainDlg, _scheduleModel, true);
        }

        private static void CreateEnterRegistrationDlgMVPs()
        {
            _enterRegDlg = new EnterRegistrationDlg();
            _enterRegPres = new EnterRegistration(_enterRegDlg, _backEnd, _resourceAccessor);
            // The warning object sits in front of the registration presenter. The main dialog and
            // About buttons go to it, and it raises EnterRegistrationCode to reach the presenter.
            _enterRegWarning = new EnterRegistrationWarning(_backEnd, _backEnd);
        }

        private static void CreateLicenceDlgMVPs()
        {
            _licenceMVPDelegate = new LicenceDialogMVP(new FileServerLicenceProvider(), _resourceAccessor, null);
        }

		private static void CreateServiceConfigDlgMVPs()
		{
            _serviceConfigDlg = new ServiceConfigDlg(_resourceAccessor, "configure-service");
            // The presenter takes the service-config model exposed by the back end, not the back
            // end itself.
            _serviceConfigPres = new ServiceConfig(_serviceConfigDlg, _backEnd.ServiceConfigModel);
		}

        private static void CreateManageProfilesDlgMVPs()
        {
            _manageProfilesDlg = new ManageProfilesDialog();
            // The manage-profiles presenter sees all four models, so it can act on locations,
            // settings, file types and schedules together.
            _manageProfilesPresenter = new Presenter.ManageProfiles(_manageProfilesDlg, _locsModel, _settingsModel, _fileTypesModel, _scheduleModel);
        }

        private static void CreateChangeProfileInUseDlgMVPs()
        {
            _changeProfileInUseDlg = new ChangeProfileInUseDlg();
            _changeProfileInUsePresenter = new Presenter.ChangeProfileInUse(_changeProfileInUseDlg, _locsModel, _scheduleModel);
        }

        private static void CreateDetailedScanStopOrPauseMVPs()
        {
            // Receives the service-status presenter in three slots. It must exist before the
            // pause-or-finish presenter, which takes it as a constructor argument.
            _ReportCompleteMessagePresenter = new ReportCompleteMessage(_backEnd, _serviceStatusPres, _serviceStatusPres, _serviceStatusPres, _resourceAccessor, _iViewReport);
            _pauseOrFinishDetailedScanPresenter = new PauseOrFinishDetailedScan(_mainDlg, _ReportCompleteMessagePresenter, _serviceStatusPres, _resourceAccessor, _iViewReport);
        }

        /// <summary>
        /// The error presenters only receive their owner and sources here; their show and close
        /// events are wired in the matching Register methods.
        /// </summary>
        private static void CreateBadConfigDataDlgMVPs()
        {
            _badConfigDataPresenter = new Presenter.BadConfigData(_serviceStatusPres, _backEnd, _backEnd, _mainDlg);
        }

        private static void CreateAccessDeniedDlgMVPs()
        {
            _accessDeniedPresenter = new Presenter.AccessDenied(_mainDlg);
        }
        
        private static void CreateFatalErrorDlgMVPs() 
        {
            _fatalErrorPresenter = new Presenter.FatalError(_mainDlg);
        }

        private static void CreateEnterCodeDuringRunWarningMVPs()
        {
            _enterCodeDuringRunWarningPresenter = new Presenter.EnterCodeDuringRunWarning(_mainDlg);
        }

        private static void CreateFirstOptRunWarningMVPs()
        {
            _firstOptRunWarningPresenter = new Presenter.ServiceConfigWarning(_mainDlg, _backEnd);
        }

        private static void CreateServiceStoppedErrorMessageMVPs()
        {
            _serviceStoppedPresenter = new Presenter.ServiceStopped(_backEnd);
        }

        /// <summary>
        /// The Preferences, ViewAuditData and ClearAuditData steps subscribe their events during
        /// creation rather than in RegisterPresenterHandlers, so those subscriptions already exist
        /// when registration starts.
        /// </summary>
        private static void CreatePreferencesMVPs()
        {
            _preferencesDlg = new PreferencesDlg();
            // The back end fills five parameter slots of the preferences presenter.
            _preferencesPresenter = new Presenter.Preferences(_preferencesDlg, _backEnd, _backEnd, _backEnd, _backEnd, _backEnd);

            _preferencesDlg.OKButtonClicked += _preferencesPresenter.OnOKClicked;
            _mainDlg.ShowPreferencesClicked += _preferencesPresenter.OnShowDialog;
        }

        private static void CreateViewAuditDataMVPs()
        {
            _viewAuditDataDlg = new ViewAuditDataDlg();
            _viewAuditDataPresenter = new Presenter.ViewAuditData(_viewAuditDataDlg, _backEnd);

            _mainDlg.ShowViewAuditDataClicked += _viewAuditDataPresenter.OnShowDialog;
        }

        private static void CreateClearAuditDataMVPs()
        {
            _clearAuditDataDlg = new CleanTrackingDataDlg();
            _clearAuditDataPresenter = new Presenter.TrackingData(_clearAuditDataDlg, _backEnd);

            _clearAuditDataDlg.CleanDataClicked += _clearAuditDataPresenter.OnCleanTrackingData;
            _clearAuditDataDlg.GroupSelectionChange += _clearAuditDataPresenter.OnGroupSelectionChanged;
            _mainDlg.ShowClearAuditDataClicked += _clearAuditDataPresenter.OnShowDialog;
        }

        /// <summary>
        /// Subscribes presenters to view and model events. With ordinary event fields, handlers run
        /// in subscription order. For example, MainDlgShown calls NotifyWhenStartupComplete before
        /// OnStartStatusUpdates because the main-menu step is registered first.
        /// </summary>
        private static void RegisterPresenterHandlers()
        {
            //Main menu & little blue button handlers.
            RegisterMainMenuPresenterHandlers();

            //Location list presenter.
            RegisterLocationPresenterHandlers();

            //Add folder presenter.
            RegisterAddFolderPresenterHandlers();

            //Add multiple location presenter.
            RegisterAddMultipleLocPresenterHandlers();

            //Edit Sub-folder rule presenter.
            RegisterAddSubfolderRulePresenterHandlers();

            //Service status presenter.
            RegisterServiceStatusPresenterHandlers();

            //Schedule presenter.
            RegisterSchedulePresenterHandlers();

            //Enter registration dialog.
            RegisterEnterRegistrationPresenterHandlers();

            //About dialog.
            RegisterAboutPresenterHandlers();

            //ServiceConfig Dlg...
            RegisterServiceConfigPresenterHandlers();

            //Manage Profiles dialog
            RegisterManageProfilesPresenterHandlers();

            //Change Profile In Use dialog
            RegisterChangeProfileInUsePresenterHandlers();

            //Evaluation/optimization reports presenter.
            RegisterManageReportsPresenterHandlers();

            //Bad config data presenter.
            RegisterBadConfigDataPresenterHandlers();

            //Access denied presenter.
            RegisterAccessDeniedPresenterHandlers();

            //Help system access presenter.
            RegisterHelpAccessHandler();

            //Fatal Error presenter.
            RegisterFatalErrorPresenterHandlers();

            //Detailed Scan Finished dialogs...
            RegisterDetailedScanFinishedHandlers();

            // Enter Code Warning dialog
            RegisterEnterCodeDuringRunWarningHandlers();

            RegisterServiceConfigWarning();

            RegisterServiceStoppedErrorPresenterHandlers();
        }

        private static void RegisterMainMenuPresenterHandlers()
        {
            // Showing the dialog asks the back end to report when startup completes, which starts
            // the chain that ends in OnDelayUpdateUIElements.
            _mainDlg.MainDlgShown += _backEnd.NotifyWhenStartupComplete;
            _mainDlg.BuyNowButtonClicked += _productURLPresenter.OnBuy;
        }

        private static void RegisterLocationPresenterHandlers()
        {
            //The locations presenter needs to know when the locations list changes.
            _locsModel.LocationsChanged += _locsPres.OnLocationsChanged;

            //Need to know when the main dialog has loaded.
            _mainDlg.MainDlgLoad += _locsPres.OnLocationsChanged;

            //And when an item gets selected...
            _mainDlg.LocationSelected += _locsPres.OnLocationSelected;

            //And when the remove button gets clicked...
            _mainDlg.RemoveLocationBtnClicked += _locsPres.OnRemoveSelectedLocations;

            //When the active status should be changed for selected locations...
            _mainDlg.SetActiveStatusSelectedLocations += _locsPres.OnSetActiveStatusSelectedLocations;
        }

        /// <summary>
        /// Wires the add and edit folder flow. Each chooser gets its own ProfileChooserDelegates:
        /// new and edit open the same dialog, and Manage opens the manage-profiles view.
        /// Cancellation and profile-list changes flow back to the matching chooser notifications.
        /// </summary>
        private static void RegisterAddFolderPresenterHandlers()
        {
            //Editing the location itself...
            _mainDlg.AddLocationBtnClicked += _locationsMVPDelegate.OnAddLocation;
            _mainDlg.EditRootFolderButtonClicked += _locationsMVPDelegate.OnEditLocation;

            //When the 'new' option is selected, show the appropriate dialog, and then pass
            //result back to the locations model to update the list correctly, and then
            //build up the right set of notifications...

            //New profiles selected point to the file types mvp delegate...
            ProfileChooserDelegates fileTypesDelegates = new ProfileChooserDelegates();
            fileTypesDelegates.NewProfileSelected += _fileTypesMVPDelegate.OnShowDialog;
            fileTypesDelegates.EditProfile += _fileTypesMVPDelegate.OnShowDialog;
            fileTypesDelegates.ManageProfilesSelected += _manageProfilesPresenter.OnShowManageProfilesView;
            _locationsMVPDelegate.AddFolderFileTypesProfileChooserDelegates = fileTypesDelegates;
            // The cancel event and the model's change event are shared with the sub-folder rule
            // chooser wired below, so one cancel or change notifies both choosers.
            _fileTypesMVPDelegate.FileTypesDialogCancelled += _locationsMVPDelegate.AddFolderFileTypesProfileChooserNotifications.OnViewCancelled;
            _fileTypesModel.FileTypesProfilesChanged += _locationsMVPDelegate.AddFolderFileTypesProfileChooserNotifications.OnProfilesChanged;
            // Any file-types profile change also asks the locations model to notify its own
            // listeners.
            _fileTypesModel.FileTypesProfilesChanged += _locsModel.NotifyLocationsChangedEvent;

            //Settings item...
            ProfileChooserDelegates settingsDelegates = new ProfileChooserDelegates();
            settingsDelegates.NewProfileSelected += _settingsMVPDelegate.OnChangeSettings;
            settingsDelegates.EditProfile += _settingsMVPDelegate.OnChangeSettings;
            settingsDelegates.ManageProfilesSelected += _manageProfilesPresenter.OnShowManageProfilesView;
            _locationsMVPDelegate.AddFolderOptionsProfileChooserDelegates = settingsDelegates;
            _settingsMVPDelegate.SettingsDlgCancelled += _locationsMVPDelegate.AddFolderOptionsProfileChooserNotifications.OnViewCancelled;
            _settingsModel.SettingsProfilesChanged += _locationsMVPDelegate.AddFolderOptionsProfileChooserNotifications.OnProfilesChanged;
            _settingsModel.SettingsProfilesChanged += _locsModel.NotifyLocationsChangedEvent;
        }

        private static void RegisterAddMultipleLocPresenterHandlers()
        {
            //When the dialog should be shown...
            _mainDlg.AddMultipleLocsBtnClicked += _locationsMVPDelegate.OnAddMultipleLocations;

            //When some folder files are dropped onto a location list page to add them...
            _mainDlg.AddMultipleLocsDropped += _locationsMVPDelegate.OnAddMultipleLocationsDropped;
        }

        /// <summary>
        /// Mirror of the folder wiring for sub-folder rules. The chooser setters are the
        /// AddSubfolderRule ones, while the cancel and change notifications come from the
        /// EditSubfolderRule objects.
        /// </summary>
        private static void RegisterAddSubfolderRulePresenterHandlers()
        {
            //Editing the sub-folder rule...
            _mainDlg.AddSubFolderRuleBtnClicked += _locationsMVPDelegate.OnAddSubFolderRule;
            _mainDlg.EditSubFolderRuleButtonClicked+=_locationsMVPDelegate.OnEditSubFolderRule;

            //When the 'new' option is selected, show the appropriate dialog, and then pass
            //result back to the locations model to update the list correctly, and then
            //build up the right set of notifications...

            //New profiles selected point to the file types mvp delegate...
            ProfileChooserDelegates fileTypesDelegates = new ProfileChooserDelegates();
            fileTypesDelegates.NewProfileSelected += _fileTypesMVPDelegate.OnShowDialog;
            fileTypesDelegates.EditProfile += _fileTypesMVPDelegate.OnShowDialog;
            fileTypesDelegates.ManageProfilesSelected += _manageProfilesPresenter.OnShowManageProfilesView;
            _locationsMVPDelegate.AddSubfolderRuleFileTypesProfileChooserDelegates = fileTypesDelegates;
            _fileTypesMVPDelegate.FileTypesDialogCancelled += _locationsMVPDelegate.EditSubfolderRuleFileTypesProfileChooserNotifications.OnViewCancelled;
            _fileTypesModel.FileTypesProfilesChanged += _locationsMVPDelegate.EditSubfolderRuleFileTypesProfileChooserNotifications.OnProfilesChanged;
            _fileTypesModel.FileTypesProfilesChanged += _locsModel.NotifyLocationsChangedEvent;

            //Settings item...
            ProfileChooserDelegates settingsDelegates = new ProfileChooserDelegates();
            settingsDelegates.NewProfileSelected += _settingsMVPDelegate.OnChangeSettings;
            settingsDelegates.EditProfile += _settingsMVPDelegate.OnChangeSettings;
            settingsDelegates.ManageProfilesSelected += _manageProfilesPresenter.OnShowManageProfilesView;
            _locationsMVPDelegate.AddSubfolderRuleOptionsProfileChooserDelegates = settingsDelegates;
            _settingsMVPDelegate.SettingsDlgCancelled += _locationsMVPDelegate.EditSubfolderRuleOptionsProfileChooserNotifications.OnViewCancelled;
            _settingsModel.SettingsProfilesChanged += _locationsMVPDelegate.EditSubfolderRuleOptionsProfileChooserNotifications.OnProfilesChanged;
            _settingsModel.SettingsProfilesChanged += _locsModel.NotifyLocationsChangedEvent;
        }

        private static void RegisterServiceStatusPresenterHandlers()
        {
            //When the main dialog's loaded up, need to start statuses updates...
            _mainDlg.MainDlgShown += _serviceStatusPres.OnStartStatusUpdates;

            //When the start/stop buttons are pressed...
            _mainDlg.StartBtnClicked += _serviceStatusPres.OnStart;
            _mainDlg.StopBtnClicked += _serviceStatusPres.OnStop;

            //When we start doing a detailed scan, Stop or Pause is handled using
            //dlg and dedicated MVP.
            _serviceStatusPres.HandleDetailedScanStopDelegate += _pauseOrFinishDetailedScanPresenter.OnPauseOrFinishDetailedScan;
            // Both detailed-scan events go to the pause-or-finish presenter: one to handle a stop
            // request, and one raised just before the report-complete message box.
            _serviceStatusPres.AboutToShowReportCompleteMessageBox +=_pauseOrFinishDetailedScanPresenter.OnCancelAsAlreadyFinished;

            //Connect to Model for UI status update (e.g. location error states)           
            _serviceStatusPres.ConnectToLocationsNotifications(_locsPres.StateNotifications);
        }

        /// <summary>
        /// Wires the schedule chooser on the main dialog. A new-profile choice opens the chooser's
        /// own dialog, while edit goes to the scheduling delegate with the current profile. A
        /// cancelled schedule dialog is reported back to the chooser through OnViewCancelled.
        /// </summary>
        private static void RegisterSchedulePresenterHandlers()
        {
            //Connect the presenter up to the dialog's load event...
            _mainDlg.MainDlgLoad += _scheduleChooserPresenter.OnShowProfiles;

            // Connect the dialog's 'Set Profile' button.
            _mainDlg.ScheduleButtonClicked += _scheduleChooserPresenter.OnEditProfile;

            //And the main dialog's choose profile combobox...
            _mainDlg.ScheduleSelectionChanged += _scheduleChooserPresenter.OnProfileChoiceChanged;

            //Handle changes to profile names...
            _scheduleModel.ScheduleProfileSelectionChanged += _scheduleChooserPresenter.OnProfilesChanged;

            //Handling main menu...
            _scheduleChooserPresenter._profileChooserDelegates.EditProfile += _schedulingMVPDelegate.OnShowScheduleDialogSetCurrentProfile;
            _scheduleChooserPresenter._profileChooserDelegates.ManageProfilesSelected += _manageProfilesPresenter.OnShowManageProfilesView;
            _scheduleChooserPresenter._profileChooserDelegates.NewProfileSelected += _scheduleChooserPresenter.OnShowDialog;
            _schedulingMVPDelegate.ScheduleProfileDlgCancelled += _scheduleChooserPresenter.OnViewCancelled;
        }

        /// <summary>
        /// Registration goes through a warning step. The bar button reaches _enterRegWarning, which
        /// raises EnterRegistrationCode for the presenter, or ShowEnterCodeDuringRunWarning, which
        /// is wired in RegisterEnterCodeDuringRunWarningHandlers.
        /// </summary>
        private static void RegisterEnterRegistrationPresenterHandlers()
        {
            //When the enter registration dialog should be shown...
            _mainDlg.EnterRegBarButtonClicked += _enterRegWarning.OnEnterRegistration;
            _enterRegWarning.EnterRegistrationCode += _enterRegPres.OnEnterRegistrationCode;

            //When the OK get pressed...
            _enterRegDlg.OkClicked += _enterRegPres.OnDoRegistration;

            //When the cancel button is pressed...
            _enterRegDlg.CancelClicked += _enterRegPres.OnCancelRegistration;
        }

        private static void RegisterAboutPresenterHandlers()
        {
            //When the about dialog should be shown...
            _mainDlg.AboutBarButtonClicked += _aboutMVPDelegate.OnAbout;
            // The enter-code and enter-new-key buttons in About take the same warning path as the
            // main dialog's bar button.
            _aboutMVPDelegate.EnterCodeClicked += _enterRegWarning.OnEnterRegistration;
            _aboutMVPDelegate.EnterNewKeyClicked += _enterRegWarning.OnEnterRegistration;
            _aboutMVPDelegate.BuyButtonClicked += _productURLPresenter.OnBuy;
            _aboutMVPDelegate.ShowLicenceButtonClicked += _licenceMVPDelegate.OnShowLicence;
        }

		private static void RegisterServiceConfigPresenterHandlers()
		{
            _mainDlg.ServiceConfigClicked += _serviceConfigPres.OnChangeServiceConfig;
            // The main dialog opens the service-config view, and its save event goes back to the
            // same presenter.
            _serviceConfigDlg.SaveServiceConfig += _serviceConfigPres.OnSaveServiceConfig;
        }

        /// <summary>
        /// Add and edit for each profile kind open the same dialog handler. The manage presenter
        /// raises ShowChangeProfileInUseView to open the change-profile-in-use view, and that
        /// view's closing is reported back in RegisterChangeProfileInUsePresenterHandlers.
        /// </summary>
        private static void RegisterManageProfilesPresenterHandlers()
        {
            //Main dialog gets ManageProfiles
            _mainDlg.ManageProfilesClicked += _manageProfilesPresenter.OnShowManageProfilesView;

            //View sends out events for ManageProfiles actions
            _manageProfilesDlg.AddFileTypesProfile += _fileTypesMVPDelegate.OnShowDialog;
            _manageProfilesDlg.AddSettingsProfile += _settingsMVPDelegate.OnChangeSettings;
            _manageProfilesDlg.AddScheduleProfile += _schedulingMVPDelegate.OnShowScheduleDialog;
            _manageProfilesDlg.EditFileTypesProfile += _fileTypesMVPDelegate.OnShowDialog;
            _manageProfilesDlg.EditSettingsProfile += _settingsMVPDelegate.OnChangeSettings;
            _manageProfilesDlg.EditScheduleProfile += _schedulingMVPDelegate.OnShowScheduleDialog;

            _manageProfilesDlg.ReloadProfiles += _manageProfilesPresenter.OnReloadProfiles;
            _manageProfilesDlg.ProfileSelected += _manageProfilesPresenter.OnSelectionChanged;
            _manageProfilesDlg.RemoveSelectedProfile += _manageProfilesPresenter.OnRemoveSelectedProfile;

            _manageProfilesPresenter.ShowChangeProfileInUseView += _changeProfileInUsePresenter.OnShowChangeProfileInUseView;
        }

        private static void RegisterChangeProfileInUsePresenterHandlers()
        {
            _changeProfileInUseDlg.OKButtonClicked += _changeProfileInUsePresenter.OnReplaceOldProfileAssociationWithNew;
            _changeProfileInUseDlg.DialogClosed += _manageProfilesPresenter.OnChangeProfileInUseViewClosed;
            // Changes to the active schedule profile are routed to the schedule chooser presenter.
            _scheduleModel.ActiveScheduleProfileChanged += _scheduleChooserPresenter.OnChangeCurrentProfile;
        }

        private static void RegisterManageReportsPresenterHandlers()
        {
            //Report Generation
            _mainDlg.LaunchEvaluationReportsView += _reportingMVPDelegate.OnShowEvaluationReportsView;
            _mainDlg.LaunchOptimizeReport += _reportingMVPDelegate.OnLaunchOptimizeReport;
            _mainDlg.LaunchSinglePassReportView += _reportingMVPDelegate.OnshowSinglePassReportsView;
        }

		/// <summary>
		/// The error presenters share one pattern: the service-status presenter raises the show
		/// event, and each error presenter can close the main dialog through the main-menu
		/// presenter.
		/// </summary>
		private static void RegisterBadConfigDataPresenterHandlers()
		{
			_serviceStatusPres.ShowBadConfigDataView += _badConfigDataPresenter.OnShowBadConfigDataView;
            _badConfigDataPresenter.CloseMainDlg += _menuPres.OnCloseMainView;
		}

		private static void RegisterAccessDeniedPresenterHandlers()
		{
			_serviceStatusPres.ShowAccessDeniedView += _accessDeniedPresenter.OnShowAccessDeniedView;
            _accessDeniedPresenter.CloseMainDlg += _menuPres.OnCloseMainView;
            _accessDeniedPresenter.ServiceConfigClicked += _serviceConfigPres.OnChangeServiceConfig;
		}

        private static void RegisterFatalErrorPresenterHandlers()
        {
			_serviceStatusPres.ShowFatalErrorView += _fatalErrorPresenter.OnShowFatalErrorView;
            _fatalErrorPresenter.CloseMainDlg += _menuPres.OnCloseMainView;
        }

        private static void RegisterServiceStoppedErrorPresenterHandlers()
        {
			_serviceStatusPres.ShowServiceStoppedView += _serviceStoppedPresenter.OnShowServiceStoppedMessage;
            _serviceStoppedPresenter.CloseMainDlg += _menuPres.OnCloseMainView;
            // A back-end reconnection reported by the service-stopped presenter is passed to the
            // service-status presenter's OnRestartService.
            _serviceStoppedPresenter.BackendReconnectedHandler += _serviceStatusPres.OnRestartService; 
        }

        private static void RegisterEnterCodeDuringRunWarningHandlers()
        {
			_enterRegWarning.ShowEnterCodeDuringRunWarning += _enterCodeDuringRunWarningPresenter.OnShowWarning;
        }
        
        private static void RegisterServiceConfigWarning()
        {
            _serviceStatusPres.ShowServiceConfigWarning += _firstOptRunWarningPresenter.OnShowWarning;
        }

        private static void RegisterHelpAccessHandler()
        {
            // A static event: help requests raised through HelpDocProvider anywhere are served by
            // the main dialog, and this subscription keeps the dialog referenced from that static
            // event.
            HelpDocProvider.ShowHelpTopic += new HelpDocProvider.HelpDocumentationPageAccessor(_mainDlg.OnHelpDocumentationRequest);
        }

        private static void RegisterDetailedScanFinishedHandlers()
        {
            _serviceStatusPres.ShowDetailedScanCompleteMessage += _ReportCompleteMessagePresenter.OnShowReportCompleteMessageBoxIfNecessary;
            _serviceStatusPres.ShowNoAccessibleLocationsMessage += _ReportCompleteMessagePresenter.OnShowNoAccessibleLocationsMessage;
            // Pause and stop requests from the pause-or-finish presenter go straight to the back
            // end.
            _pauseOrFinishDetailedScanPresenter.PauseBackgroundProcessRequest += _backEnd.OnPause;
            _pauseOrFinishDetailedScanPresenter.StopBackgroundProcessRequest += _backEnd.OnStop;
        }
        
        #region Start-up Monitor&Restart Functions
        /// <summary>
        /// Startup messages use the DevExpress XtraMessageBox with the product title. The
        /// unexpected-error variant appends the exception message after a blank line.
        /// </summary>
        static void ShowStartupErrorAlreadyInUse()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.UIAlreadyInUse, Properties.Resources.FSETitleString);
        }

        static void ShowStartupErrorAccessDenied()
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.UIAccessDenied, Properties.Resources.FSETitleString);
        }

        static void ShowStartupErrorUnexpectedError(string strExceptionMsg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.UIUnexpectedError + "\n\n" + strExceptionMsg, Properties.Resources.FSETitleString);
        }

        /// <summary>
        /// Reading MainModule of another process can throw, for example without access rights or
        /// across 32-bit and 64-bit processes. Any exception becomes null, and Main then skips that
        /// process.
        /// </summary>
        static ProcessModule GetMainModule(Process p)
        {
            try
            {
                return p.MainModule;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion Start-up Monitor&Restart Functions

        #region Main Entry Point
        /// <summary>
        /// Returns a process exit code: 0 after a normal run or a successful unregister; 1 when
        /// /unregister is given but About details cannot be read or the product is not registered;
        /// 2 when unregistering fails; 3 when another instance already holds the mutex.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Sets the hash provider used by DevExpress image comparison before any dialog is
            // created.
            DevExpress.XtraEditors.Controls.ImagesComparer.CryptoServiceProvider = DevExpress.XtraEditors.Controls.CryptoServiceProvider.SHA1;

            bool createdNew = true;
            // Created owned. createdNew is false if the named mutex already exists, which selects
            // the second-instance branch.
            _mutex = new Mutex(true, "NXPowerLite File Server", out createdNew);

            // The object is not kept, so only its constructor's effects matter; it runs before any
            // dialog is created.
            new StyleSetter();

            // Handlers are installed before the back end and any dialog are created, and each
            // return path below removes them again.
            RegisterUnhandledExceptionHandlers();

            // Start-up Monitor&Restart
            if (createdNew)
            {
                // The back end is created and connected before InitializeMVPs because CreateModels
                // subscribes to its events and many constructors take it.
                _backEnd = new BackEnd();
                _backEnd.Connect(); //Start loading asynchronously.

                bool doUnregister = false;
                // An exact, case-sensitive match. Any argument equal to /unregister, however many
                // times it appears, selects unregister mode; other arguments are ignored.
                foreach (string arg in args)
                {
                    if (arg.Equals("/unregister"))
                    {
                        doUnregister = true;
                    }
                }

                // The full object graph is built even in unregister mode, though the dialog is
                // then never shown.
                InitializeMVPs();
                if (doUnregister)
                {
                    //Check this is a registered product.
                    AboutDetails details = new AboutDetails();
                    // Short-circuit: if the details call fails, IsRegistered is not checked and
                    // the method returns 1.
                    if (!_backEnd.GetAboutDetails(out details, false) || !details.IsRegistered)
                    {
                        UnregisterUnhandledExceptionHandlers();
                        return 0x1;
                    }
                    //Unregister and exit if that fails.
                    if (!_backEnd.UnregisterProduct())
                    {
                        UnregisterUnhandledExceptionHandlers();
                        return 0x2;
                    }
                }
                else
                {
                    // Blocks until the main dialog closes; ExitApplication ends the loop through
                    // CloseMainView or Application.Exit.
                    Application.Run(_mainDlg);
                    GC.KeepAlive(_mutex);
                }
                UnregisterUnhandledExceptionHandlers();
                return 0x0;
            }
            else
            {
                // Second instance: look for the first copy among processes with the same name,
                // bring its main window forward, then exit with 3 whether or not one was found.
                Process currentProcess = Process.GetCurrentProcess();

                foreach (Process p in Process.GetProcessesByName(currentProcess.ProcessName))
                {
                    ProcessModule m = GetMainModule(p);

                    // A match needs a different id, a readable main module and the same executable
                    // path, so copies run from another path are left alone.
                    if ((p.Id != currentProcess.Id) &&  // different process
                        (m != null) &&                      // access allowed
                        (m.FileName == currentProcess.MainModule.FileName))
                    {  // same filename/path
                        // 0x5 is the Win32 SW_SHOW command. If SetForegroundWindow fails, the user
                        // is told the program is already in use.
                        ShowWindow(p.MainWindowHandle, 0x5);
                        if (!SetForegroundWindow(p.MainWindowHandle))
                        {
                            ShowStartupErrorAlreadyInUse();
                        }
                    }
                }

                UnregisterUnhandledExceptionHandlers();
                return 0x3;
            }
        }
        #endregion Main Entry Point

        #region Unhandled Exception Support

        /// <summary>
        /// SetUnhandledExceptionMode(CatchException) routes Windows Forms UI-thread exceptions to
        /// ThreadException. AppDomain.UnhandledException covers other threads, after which the
        /// runtime still ends the process.
        /// </summary>
        private static void RegisterUnhandledExceptionHandlers()
        {
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(UnhandledFormsUIThreadException);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptions);
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect, so the repeated calls from the
        /// error paths change nothing.
        /// </summary>
        private static void UnregisterUnhandledExceptionHandlers()
        {
            Application.ThreadException -= UnhandledFormsUIThreadException;
            AppDomain.CurrentDomain.UnhandledException -= UnhandledExceptions;
        }

        /// <summary>
        /// Both handlers pass the full exception text from ToString, including the stack trace, to
        /// one reporter.
        /// </summary>
        private static void UnhandledExceptions(object sender, UnhandledExceptionEventArgs e)
        {
            ReportUnhandledExceptionError(e.ExceptionObject.ToString());
        }

        private static void UnhandledFormsUIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            ReportUnhandledExceptionError(t.Exception.ToString());
        }

        /// <summary>
        /// Logs the exception text to the Windows event log under a fixed source, tells the user,
        /// and exits. A missing source is turned into an exception so it lands in the catch, which
        /// shows a different message; a failure in SourceExists or WriteEvent does the same. The
        /// finally block detaches the global handlers so later exceptions are not reported through
        /// here.
        /// </summary>
        private static void ReportUnhandledExceptionError(string exceptionString)
        {
            try
            {
                string sSource = "NXPowerLite for File Servers";

                if (!EventLog.SourceExists(sSource))
                {
                    throw new Exception(String.Format(Properties.Resources.NoEventSource, sSource));
                }

                using (EventLog oELog = new EventLog())
                {
                    oELog.Source = sSource;

                    // Instance id example: (3 << 30) | 0x81F = 0xC0000000 | 0x81F = 0xC000081F. In
                    // the event message id layout, the top two bits hold severity, and 3 there
                    // means error. The event uses category 1 and the Error entry type, and the
                    // exception text is its only insertion string.
                    long app = 0x3;
                    long code = 0x81F;
                    EventInstance evt = new EventInstance((app << 30) | code, 1, EventLogEntryType.Error);
                    oELog.WriteEvent(evt, new object[] { exceptionString });
                }

                XtraMessageBox.Show(Properties.Resources.UnhandledExceptionWarning,
                                    Properties.Resources.UnhandledExceptionWindowTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            catch
            {
                XtraMessageBox.Show(Properties.Resources.UnhandledExceptionErrorWarning,
                                    Properties.Resources.UnhandledExceptionWindowTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
            }
            finally
            {
                UnregisterUnhandledExceptionHandlers();
            }

            //kill the application...
            Application.Exit();
        }

        #endregion Unhanded Exception Support
    }
}
