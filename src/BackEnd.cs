/*
 * Acts as the front end's client of a Windows service. It starts or resumes the service through
 * ServiceController and opens a named pipe to it on a background thread. Each interface call
 * becomes a text request and reply over that pipe, sent through ProcessQuery or ProcessMessage,
 * which frame text with a length prefix and serialise each exchange under one lock. Connect must
 * run before any pipe call, since NamedPipe blocks on a reset event until the connect thread
 * finishes. A pipe failure sets a sticky flag that empties later replies until PipeError clears
 * it.
 */
using FileServerFrontEnd.Model;
using FileServerFrontEnd.NamedPipes;
using FileServerFrontEnd.Presenter;
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using SharedCS;

namespace FileServerFrontEnd
{
    using SharedCS.Report;
    using SharedCS.Report.MVPs.Model;
    using SharedCS.RegistrationEntry.Model;
    using Microsoft.Win32;
    using SharedCS.ServiceConfig.Model;
    using AppModule.InterProcessComm;

    /// <summary>
    /// Implements all the front-end interfaces on one object so that they share the same service
    /// controller, pipe connection and cached about details.
    /// </summary>
    public class BackEnd : IServiceStatus, IScheduleAccess, IPersistSettingsProfiles, IPersistFileTypesProfiles,
        IPersistLocations, IDetailedScanReports, IResetConfiguration, IRunManager, IDateFilter,
        IOptimizationMode, IRegisterProduct, ITrackingData, IAntiThrashingPauseMins, IUpdateTimes
    {

        /// <summary>
        /// Windows service name used by every ServiceController created here and by the account
        /// lookup in IsServiceConfiguredAsLocalSystem.
        /// </summary>
        const string ServiceName = "NXPowerLite File Server";
        /// <summary>
        /// Pipe name passed to each new client connection that ConnectPipe opens.
        /// </summary>
        const string RunCoordinatorPipeName = @"{D181CEBE-B499-4e37-87E7-91109C070554}";

        /// <summary>
        /// The command strings below are sent verbatim as message IDs, and the paired response
        /// strings are matched against the reply by exact, case-sensitive equality in
        /// ProcessMessage.
        /// </summary>
        const string AbortRunCmd = "Abort Run";
        const string AbortRunResponse = "Abort OK";

        const string QueryAboutDetails = "Read About Details";
        
        const string QueryUserAccountCmd = "Query Account";
        const string QueryUserAccountResponse = "isLocal";

        const string QueryStateCmd = "Query State";
        const string QueryStatusCmd = "Query Status";
        const string QueryFileCounts = "Query File Counts";

        const string RegisterProductCmd = "Register Product";
        const string UnregisterProductCmd = "Unregister Product";

        const string StartNewRunCmd = "Start Run";
        const string StartNewRunResponse = "Start OK";

        const string QuerySchedule = "Query Schedule";
        const string UpdateSchedule = "Update Schedule";
        const string UpdateScheduleComplete = "Update Schedule Complete";

        /// <summary>
        /// Largest number of characters passed to one pipe Write; SizedMessageOut splits longer
        /// framed messages into chunks of this size.
        /// </summary>
        const int MaxMessageBufferSize = 512;
        /// <summary>
        /// Separates the decimal length prefix from the message body; SizedMessageIn splits on its
        /// first occurrence.
        /// </summary>
        const string MessageSizeSeparator = ",";

        const string QuerySettings = "Query Settings";
        const string UpdateSettings = "Update Settings";

        const string QueryFiletypes = "Query Filetypes";
        const string UpdateFiletypes = "Update Filetypes";

        const string QueryIncludeLocations = "Query Included Locations";
        const string UpdateIncludeLocations = "Update Included Locations";
        const string QueryExcludeLocations = "Query Excluded Locations";
        const string UpdateExcludeLocations = "Update Excluded Locations";
        const string LocationsUpdateComplete = "Locations Update Complete";
        /// <summary>
        /// Sentinel reply meaning the service has nothing to send; the location getters then skip
        /// parsing and leave the caller's message unchanged.
        /// </summary>
        const string NoLocationsExist = "No Locations Exist";

        const string ListDSReports = "List Detailed Scan Reports";
        const string ListDSReportsResponse = "List Detailed Scan Reports Response";

        const string QueryDSReportXML = "Query Detailed Scan Report XML";

        const string QueryOptReportXML = "Query Optimized Report XML";
        const string NoOptimizedReportExists = "No Optimized report exists";

        const string DeleteEvaluationReports = "Delete Evaluation Reports";

        const string ResetConfig = "Reset Config";
        const string ResetConfigResponse = "Reset Config OK";

        const string ResetRunAndAntithrashing = "Reset Run And Antithrashing";
        const string ResetRunAndAntithrashingResponse = "Reset Run And Antithrashing OK";
        const string GetAntiThrashingMins = "Get AntiThrashing Pause Mins";
        const string SetAntiThrashingMins = "Set AntiThrashing Pause Mins";
        
        const string SetUseLastAccessedMsg = "Set Use Last Accessed";
        const string QueryUseLastAccessedMsg = "Query Use Last Accessed";

        const string SetOptimizationRunningModeMsg = "Set Optimization Running Mode";
        const string QueryOptimizationRunningModeMsg = "Query Optimization Running Mode";
        
        const string ResetDetailedScanComplete = "Reset Detailed Scan Complete";
        const string ResetDetailedScanCompleteResponse = "Reset Detailed Scan Complete OK";

        const string QueryFirstOptWarningShown = "Query First Optimization Warning Shown";
        const string SetFirstOptWarningShown = "Set First Optimization Warning Shown";

        /// <summary>
        /// Reply that CheckErrorResponse turns into an exception; only ProcessMessage checks for
        /// it, while ProcessQuery hands it back as ordinary text.
        /// </summary>
        const string BadStateResponse = "ERR:Bad state";

        const string QueryScanFoundFiles = "Query scan found files";

        const string UpdateStatusDataCmd = "Update service status data";

        const string QueryTrackingData = "Query Tracking Data";
        const string CleanTrackingDataGroups = "Clean Tracking Data";

        const string SetUpdateTimesMsg = "Set Update Times";
        const string QueryUpdateTimesMsg = "Query Update Times";

        const string QueryDatabasePath = "Query Database Path";

        /// <summary>
        /// Current pipe connection, replaced by each ConnectPipe call and read only through the
        /// NamedPipe property.
        /// </summary>
        IInterProcessConnection _conn;
        ServiceController _svc;
        AboutDetails _aboutDetails;
        /// <summary>
        /// Sticky failure flag: once any pipe exchange throws, ProcessQuery and ProcessMessage skip
        /// the pipe and return an empty reply until PipeError clears it.
        /// </summary>
        bool _pipeError;
        /// <summary>
        /// Holds the exception from a failed background connect for the UI to inspect; a later
        /// successful connect does not clear it.
        /// </summary>
        Exception _initialisationException;
        /// <summary>
        /// Set by StartService; ContinueIfPaused, Pause and RegisterProduct use its
        /// ServiceStateChangePeriod as their wait timeout, so StartService must have run first.
        /// </summary>
        IServiceConfig _iServiceConfig;

        /// <summary>
        /// Report file names, used both for the list reply and for the delete request.
        /// </summary>
        class DetailedScanReportsList
        {
            public List<string> Reports;
        }

        /// <summary>
        /// Request naming one report file, as returned by GetDetailedScanReportsList.
        /// </summary>
        class GetReportXMLRequest
        {
            public string Filename;

            public GetReportXMLRequest(string filename)
            {
                Filename = filename;
            }
        }

        /// <summary>
        /// Reply envelope whose Xml field carries the detailed scan report text.
        /// </summary>
        class GetReportXMLResponse
        {
            public string Xml;

            public GetReportXMLResponse(string xml)
            {
                Xml = xml;
            }
        }

        /// <summary>
        /// Reply envelope whose Xml field carries the optimized report text.
        /// </summary>
        class GetOptimizeReportXMLResponse
        {
            public string Xml;

            public GetOptimizeReportXMLResponse(string xml)
            {
                Xml = xml;
            }
        }

        /// <summary>
        /// Always the detailed scan type, whatever the service is doing.
        /// </summary>
        public ReportType ReportType
        {
            get { return ReportType.DetailedScan; }
        }

        //
        // IStartupNotify
        //    

        ManualResetEvent _pipeConnectedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Guards _initialisationState so the UI thread and the connect thread see one consistent
        /// handshake state.
        /// </summary>
        object _lockForAsynchronousStartup = new object();
        /// <summary>
        /// Held for a whole write-then-read exchange so that concurrent callers cannot interleave
        /// requests or take each other's replies.
        /// </summary>
        private object _lockForNamedPipeReadWrite = new object();

        // Only used within locks on type _lockForAsynchronousStartup
        enum InitialisationState
        {
            /// <summary>
            /// Default enum value, so the field starts here before either side reports ready.
            /// </summary>
            InitialisationStarted,
            /// <summary>
            /// The UI has asked to be told of startup; whichever side arrives second raises
            /// StartupComplete.
            /// </summary>
            InitialisationMainDlgUIReady,
            /// <summary>
            /// The connect thread has finished, successfully or not; Initialising returns false
            /// only in this state.
            /// </summary>
            InitialisationBackendReady
        }

        public event StartupCompleteNotification StartupComplete;
        /// <summary>
        /// Private hook raised by the connect thread; Connect attaches OnStartupComplete to it only
        /// once.
        /// </summary>
        private event StartupCompleteNotification StartupCompleteInternal;
        public delegate void StartupCompleteNotification();

        /// <summary>
        /// Raised by ResetConfiguration after the reset command returns without a bad-state reply.
        /// </summary>
        public event ConfigurationResetNotification ConfigurationReset;
        public delegate void ConfigurationResetNotification();

        // Value only read and written within locks on type _lockForAsynchronousStartup
        InitialisationState _initialisationState;

        /// <summary>
        /// Marks the UI as already waiting before reconnecting, so that when the new connect thread
        /// finishes, OnStartupComplete raises StartupComplete without another
        /// NotifyWhenStartupComplete call.
        /// </summary>
        public void ReconnectFromUI()
        {
            lock (_lockForAsynchronousStartup)
            {
                _initialisationState = InitialisationState.InitialisationMainDlgUIReady;
            }

            Connect();
        }

        public void Connect()
        {
            // Resetting first makes every pipe call through NamedPipe wait for this new connect
            // attempt instead of using the previous connection.
            _pipeConnectedEvent.Reset();

            // The null check keeps repeated connects from subscribing OnStartupComplete again,
            // which would raise it more than once per attempt.
            if (StartupCompleteInternal == null)
            {
                StartupCompleteInternal += OnStartupComplete;
            }

            // Service start and pipe connect can wait on service state changes, so they run on a
            // worker thread and Connect returns at once.
            var connectThread = new Thread(ConnectEvent);
            connectThread.Start();
        }

        public Exception InitialisationException
        {
            get
            {
                return _initialisationException;
            }
        }

        /// <summary>
        /// See comments on FrontEndApplicationBootstrapper.InitialiseBackEndEventBased()
        /// </summary>
        private void ConnectEvent()
        {
            try
            {
                StartService();
                ConnectPipe();
                // Must be set before PipeError, because the probe reaches the pipe through
                // NamedPipe, which waits on this event and would block this thread on itself.
                _pipeConnectedEvent.Set();
                // Clears any earlier sticky failure and probes with a state query; only the flag
                // it leaves matters here.
                PipeError();
            }
            catch (Exception e)
            {
                // Stored for InitialisationException rather than rethrown, since an exception
                // escaping a worker thread would end the process.
                _initialisationException = e;
            }
            finally
            {
                // Set again in finally so that callers blocked in NamedPipe are released even when
                // StartService or ConnectPipe threw.
                _pipeConnectedEvent.Set();
            }

            // Raised on this worker thread, so StartupComplete handlers also run here rather than
            // on the UI thread.
            if (StartupCompleteInternal != null)
            {
                StartupCompleteInternal();
            }
        }

        private void OnStartupComplete()
        {
            // Decides inside the lock but raises the event after releasing it, so handlers run
            // without the lock held.
            bool invokeStartupComplete = false;
            lock (_lockForAsynchronousStartup)
            {
                // Raises only if the UI asked first. Example: NotifyWhenStartupComplete moves
                // Started to MainDlgUIReady, then this sees MainDlgUIReady, raises the event and
                // records BackendReady.
                if (_initialisationState == InitialisationState.InitialisationMainDlgUIReady)
                {
                    invokeStartupComplete = true;
                }
                _initialisationState = InitialisationState.InitialisationBackendReady;
            }

            if (invokeStartupComplete && StartupComplete != null)
            {
                StartupComplete();
            }
        }

        public void NotifyWhenStartupComplete()
        {
            bool invokeStartupComplete = false;

            lock (_lockForAsynchronousStartup)
            {
                // If the connect thread has already finished, the event is raised now on the
                // caller's thread; otherwise a marker is left for OnStartupComplete.
                if (_initialisationState == InitialisationState.InitialisationBackendReady)
                {
                    invokeStartupComplete = true;
                }
                else
                {
                    _initialisationState = InitialisationState.InitialisationMainDlgUIReady;
                }
            }

            if (invokeStartupComplete && StartupComplete != null)
            {
                StartupComplete();
            }
        }

        //
        // Startup and connection
        //

        void StartService()
        {
            // Each call builds a fresh controller and config model, and hands the model the
            // connect event plus ConnectPipe and PipeError as event handlers.
            _svc = new ServiceController(ServiceName);
            ServiceConfigModel model = new ServiceConfigModel(ServiceName, _svc, _pipeConnectedEvent);
            model.ConnectPipe += ConnectPipe;
            model.PipeError += PipeError;
            _iServiceConfig = model;

            // A service that is stopping gets one state-change period to reach Stopped; if it is
            // still not stopped, startup throws.
            if (_svc.Status == ServiceControllerStatus.StopPending)
            {
                _svc.WaitForStatus(ServiceControllerStatus.Stopped, _iServiceConfig.ServiceStateChangePeriod);
                if (_svc.Status != ServiceControllerStatus.Stopped)
                {
                    throw new Exception("Service is not in a suitable state");
                }
            }

            // Only a stopped service is started; any other status is left as it is.
            if (_svc.Status == ServiceControllerStatus.Stopped)
            {
                try
                {
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\Valmeria\\NXPowerLite FileServer\\10.0");
                    if (key != null)
                    {
                        // Optional diagnostic delay in milliseconds from the local machine
                        // registry; a missing value yields the default 0, so there is no real
                        // wait.
                        object value = key.GetValue("DiagnosticDelayFrontEndStartMS", 0);
                        if (value != null)
                        {
                            System.Threading.Thread.Sleep((int)value);
                        }
                        key.Close();
                    }

                    _svc.Start();
                    // WaitForStatus throws a timeout exception if Running is not reached within
                    // the period, and ConnectEvent records it as the initialisation exception.
                    _svc.WaitForStatus(ServiceControllerStatus.Running, _iServiceConfig.ServiceStateChangePeriod);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        void ConnectPipe()
        {
            // Opens a new client connection on every call, whether from Connect's worker thread or
            // from the service config model.
            _conn = new ClientPipeConnection(RunCoordinatorPipeName);
            _conn.Connect();
        }

        public void Start()
        {
            ContinueIfPaused();

            // A new run is requested only when the service reports Ready, so otherwise Start only
            // resumes a paused service; the reply's match result is not checked.
            if (RCStates.Ready == GetRCStates())
            {
                ProcessMessage(StartNewRunCmd, StartNewRunResponse);
            }
        }

        public void ContinueIfPaused()
        {
            // Does nothing unless the status is Paused; after Continue it waits up to the
            // state-change period for Running.
            if (ServiceControllerStatus.Paused == _svc.Status)
            {
                _svc.Continue();
                _svc.WaitForStatus(ServiceControllerStatus.Running, _iServiceConfig.ServiceStateChangePeriod);
            }
        }

        public void Pause()
        {
            _svc.Pause();
            // Blocks the caller until Paused is reached or the period runs out.
            _svc.WaitForStatus(ServiceControllerStatus.Paused, _iServiceConfig.ServiceStateChangePeriod);
        }

        public void Abort()
        {
            // Skips the command when the state is Ready, which includes a stopped service or a
            // failed pipe, since GetRCStates maps both to Ready.
            if (RCStates.Ready != GetRCStates())
            {
                ProcessMessage(AbortRunCmd, AbortRunResponse);
            }
        }

        //
        // INotifyWhenWindowClosing
        //

        public void OnPause()
        {
            Pause();
        }

        public void OnStop()
        {
            Abort();
        }

        //
        // IServiceStatus
        //

        //
        // BackEnd Status (controlled by the service)
        //

        public bool IsPausePending()
        {
            return (ServiceControllerStatus.PausePending == _svc.Status);
        }

        public bool Initialising()
        {
            // True from construction until the connect thread has finished at least once, whether
            // it succeeded or not.
            lock (_lockForAsynchronousStartup)
            {
                return (_initialisationState != InitialisationState.InitialisationBackendReady);
            }
        }

        public ServiceControllerStatus ServiceControllerStatus
        {
            get
            {
                // Refreshes first so the status reflects the service now rather than the
                // controller's last read.
                _svc.Refresh();
                return _svc.Status;
            }
        }

        public IServiceConfig ServiceConfigModel
        {
            get
            {
                return _iServiceConfig;
            }
        }

        //
        // IScheduleAccess
        //

        public bool GetScheduleDetails(IStructuredMessage scheduleData)
        {
            // On the no-schedule sentinel the caller's message keeps its contents; the method
            // returns true whatever the reply.
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QuerySchedule);
            if (!response.Equals("No Schedule"))
            {
                scheduleData.FromString(response);
            }
            return true;
        }

        public bool SetScheduleDetails(IStructuredMessage scheduleData)
        {
            ProcessQuery(scheduleData, UpdateSchedule);
            return true;
        }

        //
        // IReadSettingsProfiles
        //

        public void SetSettingsProfiles(IStructuredMessage settingsData)
        {
            // Reads the cached about details, so GetAboutDetails or RegisterProduct must have
            // filled them first; for a registered product the current run is then reset and a
            // paused service resumed.
            string response = ProcessQuery(settingsData, UpdateSettings);
            if (_aboutDetails.IsRegistered)
            {
                ResetCurrentRunWithAbort();
            }
        }

        //
        // IFileTypesProfiles
        //

        public void GetFileTypesProfiles(IStructuredMessage ftData)
        {
            // The no-profiles sentinel leaves ftData unchanged; any other reply, including an
            // empty one after a pipe failure, is echoed to the console and parsed into it.
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryFiletypes);
            if (!response.Equals("No Profiles Exist"))
            {
                Console.Write(response);
                ftData.FromString(response);
            }
        }


        public void SetFileTypesProfiles(IStructuredMessage ftData)
        {
            // Follows the same registered check and reset as SetSettingsProfiles.
            ProcessQuery(ftData, UpdateFiletypes);
            if (_aboutDetails.IsRegistered)
            {
                ResetCurrentRunWithAbort();
            }
        }

        //
        // ReadSettingsProfiles
        //

        public void GetSettingsProfiles(IStructuredMessage settingsData)
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QuerySettings);
            if (!response.Equals("No Profiles Exist"))
            {
                Console.Write(response);
                settingsData.FromString(response);
            }
        }

        //
        // PersistLocations
        //

        public void GetIncludedLocations(IStructuredMessage locsData)
        {
            // Included and excluded locations use separate commands but share one sentinel and the
            // same parsing.
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryIncludeLocations);
            if (!response.Equals(NoLocationsExist))
            {
                Console.Write(response);
                locsData.FromString(response);
            }
        }

        public void SetIncludedLocations(List<PersistedLocation> locs)
        {
            // Wraps the list for serialisation; the reply is ignored, so a failure shows only
            // through the pipe flag.
            StructuredMessage<PersistLocations> outbound = new StructuredMessage<PersistLocations>(new PersistLocations(locs));
            string response = ProcessQuery(outbound, UpdateIncludeLocations);
        }

        public void GetExcludedLocations(IStructuredMessage locsData)
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryExcludeLocations);
            if (!response.Equals(NoLocationsExist))
            {
                Console.Write(response);
                locsData.FromString(response);
            }
        }

        public void SetExcludedLocations(List<PersistedLocation> locs)
        {
            StructuredMessage<PersistLocations> outbound = new StructuredMessage<PersistLocations>(new PersistLocations(locs));
            string response = ProcessQuery(outbound, UpdateExcludeLocations);
        }

        public List<Location> GetIncludedLocations()
        {
            return null;
        }

        public List<Location> GetExcludedLocations()
        {
            return null;
        }

        IInterProcessConnection NamedPipe
        {
            get
            {
                // Every pipe read and write goes through here, so each blocks until the current
                // connect attempt has finished, successfully or not.
                _pipeConnectedEvent.WaitOne();
                return _conn;
            }
        }

        //
        // Registration
        //

        public AboutDetails RegisterProduct(string name, string code)
        {
            AboutDetails aboutDetails = new AboutDetails();
            RegistrationDetails registrationDetails = new RegistrationDetails();
            registrationDetails.Name = name;
            registrationDetails.Code = code;
            StructuredMessage<RegistrationDetails> request = new StructuredMessage<RegistrationDetails>(registrationDetails);
            // The reply is parsed as about details whether or not registration succeeded, so the
            // caller gets the service's view either way.
            string response = ProcessQuery(request, RegisterProductCmd);
            aboutDetails = new StructuredMessage<AboutDetails>(response).GetData();

            // Only a successful registration is cached; the service is then stopped and started,
            // each wait bounded by the state-change period.
            if (aboutDetails.IsRegistered)
            {
                _aboutDetails = aboutDetails;

                _svc = new ServiceController(ServiceName); // this seems to have fix issue where product appear unregistered after reg
                _svc.Stop();
                _svc.WaitForStatus(ServiceControllerStatus.Stopped, _iServiceConfig.ServiceStateChangePeriod);
                _svc.Start();
                _svc.WaitForStatus(ServiceControllerStatus.Running, _iServiceConfig.ServiceStateChangePeriod);

                // After the restart a fresh pipe connection is opened on a background thread; this
                // method returns before it finishes, and later pipe calls block in NamedPipe until
                // it does.
                ReconnectFromUI();
            }

            return aboutDetails;
        }

        public bool UnregisterProduct()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), UnregisterProductCmd);

            // Clearing the cache forces GetAboutDetails to query the service instead of returning
            // the old registered state.
            _aboutDetails = null;
            AboutDetails aboutDetails;

            bool allowCachedData = false;
            if (!GetAboutDetails(out aboutDetails, allowCachedData))
            {
                throw new Exception("Call to get about details from back end failed.");
            }

            // True only when the fresh details say the product is now unregistered;
            // GetAboutDetails stored them in _aboutDetails on success.
            return (_aboutDetails != null && !_aboutDetails.IsRegistered);
        }

        public List<string> GetDetailedScanReportsList()
        {
            string reportsListXml = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), ListDSReports);
            StructuredMessage<DetailedScanReportsList> reportsList = new StructuredMessage<DetailedScanReportsList>();
            reportsList.FromString(reportsListXml);
            var reports = reportsList.GetData().Reports;
            // A null report list in the reply becomes an empty list, so callers can iterate
            // without a check.
            if (reports == null)
                return new List<string>();
            return reports;
        }

        public string GetDetailedScanReportXML(string filename)
        {
            // Sends the file name in a request envelope and returns only the Xml field of the
            // reply envelope.
            var request = new GetReportXMLRequest(filename);
            string responseXml = ProcessQuery(new StructuredMessage<GetReportXMLRequest>(request), QueryDSReportXML);
            StructuredMessage<GetReportXMLResponse> message = new StructuredMessage<GetReportXMLResponse>();
            message.FromString(responseXml);
            return message.GetData().Xml;
        }

        public void DeleteDetailedScanReports(List<string> reportsToDelete)
        {
            DetailedScanReportsList reportsList = new DetailedScanReportsList();
            reportsList.Reports = reportsToDelete;
            // Reuses the list envelope for the delete request; the reply is ignored.
            StructuredMessage<DetailedScanReportsList> reports = new StructuredMessage<DetailedScanReportsList>(reportsList);
            string response = ProcessQuery(reports, DeleteEvaluationReports);
        }

        //
        //  IDetailedScanReports 
        //

        public TextReader GetOptimizeReportXML()
        {
            string responseXml = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryOptReportXML);
            StructuredMessage< GetOptimizeReportXMLResponse > message = new StructuredMessage<GetOptimizeReportXMLResponse>();
            // The sentinel reply becomes an ArgumentException, so callers must catch it when no
            // optimized report exists.
            if (responseXml.Equals(NoOptimizedReportExists))
            {
                throw new ArgumentException("Optimized report does not exist.");
            }
            // Overwrite xml response date placeholder.
            var date = DateTime.Today.ToString("s");
            responseXml = responseXml.Replace("not_a_date", date);

            message.FromString(responseXml);
            // The report text is handed back as a reader over the in-memory string.
            return new StringReader(message.GetData().Xml);
        }

        //
        //  IResetConfiguration 
        //

        public void ResetConfiguration()
        {
            // A bad-state reply throws before the event is raised; any other reply, matching or
            // not, still raises ConfigurationReset.
            ProcessMessage(ResetConfig, ResetConfigResponse);
            if (ConfigurationReset != null)
            {
                ConfigurationReset();
            }
        }

        public void ResetDetailedScanCompleteFlag()
        {
            // The match result is discarded; only a bad-state reply surfaces, as an exception.
            ProcessMessage(ResetDetailedScanComplete, ResetDetailedScanCompleteResponse);
        }

        //
        //  IUpdateTimes 
        //

        public bool GetUpdateTimes()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryUpdateTimesMsg);
            // Only the exact reply "true" counts, so an empty reply after a pipe failure reads as
            // false.
            return response == "true";
        }

        //
        //  IDateFilter 
        //

        public bool GetUseLastAccessed()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryUseLastAccessedMsg);
            return response == "true";
        }


        public void SetUpdateTimes(bool updateTimes)
        {
            // The flag travels wrapped in a bool envelope; the reply is ignored.
            StructuredMessage<BoolStructuredMessageData> request = new StructuredMessage<BoolStructuredMessageData>(new BoolStructuredMessageData(updateTimes));
            string response = ProcessQuery(request, SetUpdateTimesMsg);
        }

        public void SetUseLastAccessed(bool useLastAccessed)
        {
            StructuredMessage<BoolStructuredMessageData> request = new StructuredMessage<BoolStructuredMessageData>(new BoolStructuredMessageData(useLastAccessed));
            string response = ProcessQuery(request, SetUseLastAccessedMsg);
        }

        //
        // IOptimizationMode
        //

        public void SetOptimizationRunningMode(bool optRunningMode)
        {
            StructuredMessage<BoolStructuredMessageData> request = new StructuredMessage<BoolStructuredMessageData>(new BoolStructuredMessageData(optRunningMode));
            string response = ProcessQuery(request, SetOptimizationRunningModeMsg);
        }


        public bool GetOptimizationRunningMode()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryOptimizationRunningModeMsg);
            return response == "true";
        }

        public bool GetFirstOptimizationWarningShown()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryFirstOptWarningShown);
            return response == "true";
        }

        public void SetFirstOptimizationWarningShown(bool warningShown)
        {
            StructuredMessage<BoolStructuredMessageData> request = new StructuredMessage<BoolStructuredMessageData>(new BoolStructuredMessageData(warningShown));
            string response = ProcessQuery(request, SetFirstOptWarningShown);
        }

        //
        // IAntiThrashingPauseMins takes care of enforcing limit on number of AT pause mins set.
        //

        public void SetAntiThrashingPauseMins(int iMins)
        {
            // The value is sent as given, with no range check on this side.
            StructuredMessage<IntStructuredMessageData> request = new StructuredMessage<IntStructuredMessageData>(new IntStructuredMessageData(iMins));
            string response = ProcessQuery(request, SetAntiThrashingMins);
        }

        public int GetAntiThrashingPauseMins()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), GetAntiThrashingMins);
            int iMins = 0;
            // A non-numeric or empty reply yields 0; for example "15" gives 15 and "" gives 0.
            if (int.TryParse(response, out iMins))
            {
                return iMins;
            }
            return 0;
        }

        //
        // ITrackingData
        //

        public void CleanTrackingData(List<string> trackingGroups)
        {
            // The group names are serialised directly as a list; the reply is ignored.
            StructuredMessage<List<string>> cmdData = new StructuredMessage<List<string>>(trackingGroups);
            string response = ProcessQuery(cmdData, CleanTrackingDataGroups);
            return;
        }

        public void GetTrackingData(IStructuredMessage trackingData)
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryTrackingData);
            // Two sentinels, no data and no response, leave trackingData unchanged; other replies
            // are echoed to the console and parsed.
            if (!response.Equals("No tracking data available") && !(response.Equals("No message response")))
            {
                Console.Write(response);
                trackingData.FromString(response);
            }
            return;
        }

        //
        // Implementation support
        //

        public RCStates GetRCStates()
        {
            RCStates state;

            // Reads the controller's status without calling Refresh, unlike the
            // ServiceControllerStatus property.
            if (ServiceControllerStatus.Stopped == _svc.Status)
            {
                state = RCStates.Ready;
            }
            else
            {
                StructuredMessage<EmptyStructuredMessageData> query = new StructuredMessage<EmptyStructuredMessageData>();
                // If the pipe has failed, ProcessQuery returns an empty string and the state counts
                // as Ready. A stopped service skips the pipe and also counts as Ready.
                int stateValue;
                state = Int32.TryParse(ProcessQuery(query, QueryStateCmd), out stateValue) ? (RCStates)stateValue : RCStates.Ready;
            }
            return state;
        }


        /// <summary>
        /// useCachedData parameter prevents this call from hitting the service to get the data if already available.
        /// Seems to be an advantage on pagefile.sys.
        /// </summary>
        public bool GetAboutDetails(out AboutDetails aboutDetails, bool useCachedData)
        {
            // The cache is used only when the caller allows it and details were loaded earlier;
            // otherwise the service is queried and the cache refreshed.
            if (useCachedData && _aboutDetails != null)
            {
                aboutDetails = _aboutDetails;
                return true;
            }

            try
            {
                StructuredMessage<EmptyStructuredMessageData> queryData = new StructuredMessage<EmptyStructuredMessageData>();
                StructuredMessage<AboutDetails> queryResponse = new StructuredMessage<AboutDetails>(ProcessQuery(queryData, QueryAboutDetails));
                _aboutDetails = aboutDetails = queryResponse.GetData();
            }
            catch (Exception)
            {
                // On any exception from the query or parsing the caller gets a new default object
                // and false, and the cache keeps its previous value.
                aboutDetails = new AboutDetails();
                return false;
            }
            return true;
        }

        public bool IsRegistered()
        {
            // Reads only the cached details, with no pipe call.
            return _aboutDetails.IsRegistered;
        }

        public bool PipeError()
        {
            // Clearing the flag first lets the probe reach the pipe at all; ProcessQuery sets it
            // again if the exchange throws, so the return value reports this probe's outcome.
            _pipeError = false;
            try
            {
                StructuredMessage<EmptyStructuredMessageData> query = new StructuredMessage<EmptyStructuredMessageData>();
                ProcessQuery(query, QueryStateCmd);
            }
            catch (Exception)
            {
                // Covers exceptions from building the query, outside ProcessQuery's own handler.
                _pipeError = true;
            }
            return _pipeError;
        }

        // Abort current run resets a bunch of stuff in a lazy initialisation, and is not the place for other methods to
        // depend on state results from after calling resetCurrentRunWithAbort. This method is useful for code that
        // wants to cause the service to reset, without starting a run. It always follows a call to abort the current run,
        // as the service can not be paused without this.
        public void ResetCurrentRunWithAbort()
        {
            // A bad-state reply throws here, and ContinueIfPaused is then skipped.
            ProcessMessage(ResetRunAndAntithrashing, ResetRunAndAntithrashingResponse);
            ContinueIfPaused();
        }

        /// <summary>
        /// IRunManager: the service is reset the same way whether locations were only added or
        /// also changed; the flag is not sent.
        /// </summary>
        public void ResetCurrentRunWithAbort(bool locationsAddedOnly)
        {
            ResetCurrentRunWithAbort();
        }

        //
        // Assorted helpers
        //

        private bool ProcessMessage(string command, string expectedResponse)
        {
            // Starts empty, so a skipped or failed exchange returns false without throwing, since
            // the empty reply is neither the bad-state reply nor an expected response.
            string response = string.Empty;
            if (!_pipeError)
            {
                StructuredMessage<EmptyStructuredMessageData> queryData = new StructuredMessage<EmptyStructuredMessageData>(); // We just need it to generate the message
                try
                {
                    // Write and read happen under one lock so each reply pairs with its own
                    // request.
                    lock (_lockForNamedPipeReadWrite)
                    {
                        SizedMessageOut(queryData.GenerateMessage(command));
                        response = SizedMessageIn();
                    }
                }
                catch (Exception)
                {
                    // Any exception marks the pipe failed for all later calls until PipeError
                    // resets the flag.
                    _pipeError = true;
                }
            }

            CheckErrorResponse(command, response);

            // For example, ProcessMessage(AbortRunCmd, AbortRunResponse) returns true only if the
            // reply is exactly "Abort OK".
            return response == expectedResponse;
        }

        private string ProcessQuery(IStructuredMessage query, string messageID)
        {
            // Unlike ProcessMessage, this returns the raw reply unchecked, a bad-state reply
            // included; after a pipe failure the result is empty.
            string response = string.Empty;
            if (!_pipeError)
            {
                try
                {
                    lock (_lockForNamedPipeReadWrite)
                    {
                        SizedMessageOut(query.GenerateMessage(messageID));
                        response = SizedMessageIn();
                    }
                }
                catch (Exception)
                {
                    _pipeError = true;
                }
            }

            return response;
        }

        private void SizedMessageOut(string message)
        {
            // An empty payload is replaced by placeholder text, so a frame always has a body after
            // the separator.
            if (0 >= message.Length)
            {
                message = "No message";
            }

            int messageLength = message.Length;
            // The prefix counts body characters only. Example: a 1000-character body becomes
            // "1000," plus the body, 1005 characters written as chunks of 512 and 493.
            string sizePrefixedMessage = messageLength.ToString() + MessageSizeSeparator + message;
            int index = 0;
            while (index < sizePrefixedMessage.Length)
            {
                string buffer = sizePrefixedMessage.Substring(index);
                int chunkLength = Math.Min(MaxMessageBufferSize, buffer.Length);
                buffer = buffer.Substring(0, chunkLength);
                index += chunkLength;
                NamedPipe.Write(buffer);
            }
        }

        private string SizedMessageIn()
        {
            string message = NamedPipe.Read();
            string messageResponse = "";

            int index = message.IndexOf(MessageSizeSeparator);
            // A first read without a separator is taken whole, as an unframed reply.
            if (-1 == index)
            {
                messageResponse = message;
            }
            else
            {
                // The prefix gives the body length, and reads are appended until at least that
                // many characters have arrived. Example: "10,abcde" gives size 10 with 5
                // characters, so reading continues.
                int messageSize = int.Parse(message.Substring(0, index));
                messageResponse = message.Substring(index + 1);
                while (messageResponse.Length < messageSize)
                {
                    messageResponse += NamedPipe.Read();
                }
            }
            return messageResponse;
        }

        private void CheckErrorResponse(string command, string response)
        {
            // Only the exact bad-state reply throws; every other reply passes.
            if (BadStateResponse == response)
            {
                throw new Exception(string.Format("Service is not in a suitable state to handle command '{0}'", command));
            }          
        }

        // Helper function to provide consistent view to rest of codebase.
        public Dictionary<string, string> GenerateUserFriendlyReportNames(List<string> names)
        {
            // Delegates to the shared mapper, with no pipe call.
            return ReportFileToVisibleNameMapper.GenerateUserFriendlyReportNames(names);
        }

        //
        // ISerFrontEndServiceStatus
        //

        public void UpdateStatusData(out ServiceStatusData ssData)
        {
            // Starts from default status data so that callers still get an object, with PipeError
            // set, when the pipe fails.
            ssData = new ServiceStatusData();

            ssData.PipeError = false;
            string response = String.Empty;
            try
            {
                response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), UpdateStatusDataCmd);
                // ProcessQuery swallows pipe exceptions, so the sticky flag it leaves marks a
                // failure here, including one from an earlier call.
                ssData.PipeError = _pipeError;
            }
            catch (Exception)
            {
                ssData.PipeError = true;
            }

            if (!ssData.PipeError)
            {
                // Parsed only when the pipe has not failed. The data is replaced only when the
                // reply's MessageID matches, so that an unrelated reply leaves the defaults in
                // place.
                StructuredMessage<ServiceStatusData> querySsData = new StructuredMessage<ServiceStatusData>(response);
                if (querySsData.MessageID == "Update service status data response")
                {
                    ssData = querySsData.GetData();
                }
                // if service not running, leave ssData values at defaults
                if (ServiceControllerStatus.Stopped == _svc.Status)
                {
                    ssData.RCStatus = RCStates.Ready;                   // we want optimize enabled even when stopped
                    ssData.LMState = LicenceModelState.PERPETUAL;       // prevent "recover revert" message after service stopped
                }
                // The service's time-slot failure string forces the running time-slot state,
                // whether the data was parsed or left at defaults.
                if ("Query in a time slot failed" == ssData.NextTimeSlotStartTimeStr)
                {
                    ssData.TimeSlotState = TimeSlotStates.TSS_RUNNING;  // Pretend we're in a time slot if connection fails.
                }

            }
        }

        /// <summary>
        /// Determine if product uses system account or custom account.
        /// </summary>
        /// <returns></returns>
        public bool IsServiceConfiguredAsLocalSystem
        {
            get
            {
                // Looks up the service's configured account each time it is read; only the exact,
                // case-sensitive name LocalSystem counts.
                var windowsService = new WindowsService(ServiceName);
                return windowsService.UserName == "LocalSystem";
            }
        }

        public bool ScanFoundFiles()
        {
            string response = ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryScanFoundFiles);
            // Only the exact reply "true" counts; a failed pipe reads as false.
            return response == "true";
        }

        public string GetDatabasePath()
        {
            // Returns the reply as is, which is empty after a pipe failure.
            return ProcessQuery(new StructuredMessage<EmptyStructuredMessageData>(), QueryDatabasePath);
        }
    }
}
