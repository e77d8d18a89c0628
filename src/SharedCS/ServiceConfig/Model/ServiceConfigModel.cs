using System;
using System.ServiceProcess;
using System.Threading;
using FileServerFrontEnd;
using FileServerFrontEnd.Model;

namespace SharedCS.ServiceConfig.Model
{
    /// <summary>
    /// The service's logon account, read and changed through WindowsService, and how long a
    /// change of the service's state may take. A new account applies from the service's next
    /// start, so setting it restarts a service that is not stopped and connects the pipe again
    /// (ConnectPipe), then probes it (PipeError).
    /// </summary>
    public class ServiceConfigModel : IServiceConfig
    {
        public delegate void ConnectPipeHandler();
        public delegate bool PipeErrorHandler();

        /// <summary>
        /// Connects the pipe to the (re)started service.
        /// </summary>
        public event ConnectPipeHandler ConnectPipe;

        /// <summary>
        /// Probes the pipe; true when it failed.
        /// </summary>
        public event PipeErrorHandler PipeError;

        private readonly string _serviceName;
        private readonly ServiceController _svc;
        private readonly ManualResetEvent _pipeConnected;

        /// <param name="pipeConnected">Pipe calls wait on it; it is reset while the service
        /// restarts and set again once the pipe is connected (or has failed).</param>
        public ServiceConfigModel(string serviceName, ServiceController svc, ManualResetEvent pipeConnected)
        {
            _serviceName = serviceName;
            _svc = svc;
            _pipeConnected = pipeConnected;
        }

        /// <summary>
        /// How long to wait for the service to start, stop, pause or continue.
        /// </summary>
        public TimeSpan ServiceStateChangePeriod
        {
            get { return TimeSpan.FromSeconds(30); }
        }

        public string ServiceUserName
        {
            get { return new WindowsService(_serviceName).UserName; }
        }

        /// <summary>
        /// The account itself is only proven when the service starts with it; this checks that
        /// the current user may read the service's configuration.
        /// </summary>
        public ServiceConfigResult CheckServiceCredentials(string userName, string password)
        {
            try
            {
                new WindowsService(_serviceName);
            }
            catch (WindowsServiceException e) when (e.Reason == WindowsServiceException.ReasonCode.AccessDenied)
            {
                return ServiceConfigResult.AccessDeniedCurrentUser;
            }
            return ServiceConfigResult.NoError;
        }

        public ServiceConfigResult SetServiceCredentials(string userName, string password)
        {
            try
            {
                new WindowsService(_serviceName).SetCredentials(userName, password);
            }
            catch (WindowsServiceException e) when (e.Reason == WindowsServiceException.ReasonCode.AccessDenied)
            {
                return ServiceConfigResult.AccessDeniedCurrentUser;
            }
            catch (WindowsServiceException e) when (e.Reason == WindowsServiceException.ReasonCode.InvalidAccount)
            {
                return ServiceConfigResult.InvalidAccount;
            }
            return RestartService();
        }

        /// <summary>
        /// A service that cannot be stopped gives AccessDeniedCurrentUser; one that cannot start
        /// with the account gives LogonFailure and stays stopped; one that starts but cannot be
        /// reached through the pipe gives AccessDeniedServiceAccount.
        /// </summary>
        private ServiceConfigResult RestartService()
        {
            _svc.Refresh();
            if (_svc.Status == ServiceControllerStatus.Stopped)
            {
                return ServiceConfigResult.NoError;
            }

            ServiceConfigResult result = ServiceConfigResult.NoError;
            _pipeConnected.Reset();
            try
            {
                result = ServiceConfigResult.AccessDeniedCurrentUser;
                _svc.Stop();
                _svc.WaitForStatus(ServiceControllerStatus.Stopped, ServiceStateChangePeriod);

                result = ServiceConfigResult.LogonFailure;
                _svc.Start();
                _svc.WaitForStatus(ServiceControllerStatus.Running, ServiceStateChangePeriod);

                result = ServiceConfigResult.AccessDeniedServiceAccount;
                if (ConnectPipe != null)
                {
                    ConnectPipe();
                }
                result = ServiceConfigResult.NoError;
            }
            catch (Exception)
            {
                return result;
            }
            finally
            {
                // Released before the probe below, which waits on it.
                _pipeConnected.Set();
            }

            if (PipeError != null && PipeError())
            {
                result = ServiceConfigResult.AccessDeniedServiceAccount;
            }
            return result;
        }
    }
}
