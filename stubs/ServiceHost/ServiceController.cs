// Stands in for System.ServiceProcess.ServiceController (framework assembly System.ServiceProcess,
// which throws NotImplementedException under Mono on Linux). It controls the stand-in service
// program FileServerService.exe found beside the running exe: Start launches it as its own process
// (through mono when running under Mono), Stop, Pause and Continue ask it through its control file,
// and Status follows the status it writes (a process that has gone reads Stopped). See
// StandInServiceFiles for the files. Whatever service name is given, it is this program.
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(100);

        readonly string _serviceName;
        ServiceControllerStatus _status;
        bool _statusValid;

        public ServiceController(string name)
        {
            _serviceName = name;
        }

        /// <summary>Cached as in the framework class: read once, then again only after Refresh.</summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (!_statusValid)
                {
                    if (!StandInServiceFiles.ServiceInstalled)
                    {
                        throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", _serviceName));
                    }
                    _status = StandInServiceFiles.ReadStatus();
                    _statusValid = true;
                }
                return _status;
            }
        }

        public void Refresh()
        {
            _statusValid = false;
        }

        public void Start()
        {
            Refresh();
            if (Status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.': an instance of the service is already running.", _serviceName));
            }

            string exe = StandInServiceFiles.ServiceExePath;
            bool underMono = Type.GetType("Mono.Runtime") != null;
            var startInfo = underMono ? new ProcessStartInfo("mono", "\"" + exe + "\"") : new ProcessStartInfo(exe);
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WorkingDirectory = Path.GetDirectoryName(exe);
            startInfo.EnvironmentVariables[StandInServiceFiles.StateDirVariable] = StandInServiceFiles.StateDirectory;
            // Its own standard streams: inheriting this process's would keep a reader of this
            // process's output (a pipe, a test runner) waiting for the service to end.
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;

            StandInServiceFiles.ClearControl();
            StandInServiceFiles.MarkStartPending();
            try
            {
                using (Process service = Process.Start(startInfo))
                {
                    service.StandardInput.Close();
                    service.StandardOutput.Close();
                    service.StandardError.Close();
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", _serviceName), e);
            }
            Refresh();
        }

        public void Stop()
        {
            SendControl("stop", ServiceControllerStatus.Running, ServiceControllerStatus.Paused, ServiceControllerStatus.StartPending,
                        ServiceControllerStatus.PausePending, ServiceControllerStatus.ContinuePending);
        }

        public void Pause()
        {
            SendControl("pause", ServiceControllerStatus.Running, ServiceControllerStatus.Paused, ServiceControllerStatus.PausePending);
        }

        public void Continue()
        {
            SendControl("continue", ServiceControllerStatus.Paused, ServiceControllerStatus.Running, ServiceControllerStatus.ContinuePending);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime start = DateTime.UtcNow;
            Refresh();
            while (Status != desiredStatus)
            {
                if (timeout != TimeSpan.MaxValue && DateTime.UtcNow - start > timeout)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }
                Thread.Sleep(PollInterval);
                Refresh();
            }
        }

        /// <summary>Sends the command when the service is in one of the states that accept it.</summary>
        void SendControl(string command, params ServiceControllerStatus[] acceptingStates)
        {
            Refresh();
            if (Array.IndexOf(acceptingStates, Status) < 0)
            {
                throw new InvalidOperationException(string.Format("Cannot {0} {1} service on computer '.': the service is {2}.", command, _serviceName, Status));
            }
            StandInServiceFiles.SendControl(command);
            Refresh();
        }
    }
}
