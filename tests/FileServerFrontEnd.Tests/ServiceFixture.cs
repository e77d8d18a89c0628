using System;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Presenter;
using SharedCS;
using SharedCS.ScanCompletion;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    /// <summary>Tests that talk to the service stand-in: one service at a time (the pipe name is fixed).</summary>
    [CollectionDefinition("Service", DisableParallelization = true)]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }

    /// <summary>
    /// Points the service stand-in at a state directory of this test run's own, and stops the
    /// service before (one may be left over) and after the tests.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public static readonly TimeSpan Patience = TimeSpan.FromSeconds(60);
        readonly string _stateDir = Path.Combine(Path.GetTempPath(), "FileServerFrontEnd.Tests.service");
        readonly string _dataDir = Path.Combine(Path.GetTempPath(), "FileServerFrontEnd.Tests.data");

        public ServiceFixture()
        {
            Environment.SetEnvironmentVariable("FILESERVER_SERVICE_STATE_DIR", _stateDir);
            StopService();
            foreach (string dir in new[] { _stateDir, _dataDir })
            {
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
                Directory.CreateDirectory(dir);
            }
        }

        public void Dispose()
        {
            StopService();
        }

        public void StopService()
        {
            var svc = new ServiceController("service");
            if (svc.Status != ServiceControllerStatus.Stopped)
            {
                if (svc.Status != ServiceControllerStatus.StopPending)
                {
                    svc.Stop();
                }
                svc.WaitForStatus(ServiceControllerStatus.Stopped, Patience);
            }
        }

        /// <summary>A BackEnd connected as Program connects it, with the handshake's first About read.</summary>
        public BackEnd Connect()
        {
            var backEnd = new BackEnd();
            var handshake = new ManualResetEventSlim();
            backEnd.StartupComplete += handshake.Set;
            backEnd.Connect();
            backEnd.NotifyWhenStartupComplete();
            Assert.True(handshake.Wait(Patience));
            Assert.Null(backEnd.InitialisationException);
            Assert.True(backEnd.GetAboutDetails(out AboutDetails unused, false));
            return backEnd;
        }

        /// <summary>A new folder holding the given files (name, content pairs).</summary>
        public string NewFolder(string name, params string[] files)
        {
            string dir = Path.Combine(_dataDir, name);
            Directory.CreateDirectory(dir);
            for (int i = 0; i + 1 < files.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
            }
            return dir;
        }

        /// <summary>
        /// Makes the folder the only location (as the locations model sends it), runs over it and
        /// waits until the scan is complete; the complete flag is then reset, as the console does.
        /// </summary>
        public static ServiceStatusData RunOver(BackEnd backEnd, string folder)
        {
            new LocationsModel(backEnd, null, null, backEnd).AddSinglePath(folder, null, null, Location.RuleType.RootFolderPath, null);
            return Run(backEnd);
        }

        /// <summary>Runs over the locations the service has, as RunOver does.</summary>
        public static ServiceStatusData Run(BackEnd backEnd)
        {
            backEnd.ResetDetailedScanCompleteFlag();
            backEnd.Start();
            ServiceStatusData done = WaitForStatus(backEnd, s => s.DetailedScanComplete == DetailedScanCompleteStatus.COMPLETE && s.RCStatus == RCStates.Ready);
            backEnd.ResetDetailedScanCompleteFlag();
            return done;
        }

        public static ServiceStatusData Status(BackEnd backEnd)
        {
            backEnd.UpdateStatusData(out ServiceStatusData data);
            return data;
        }

        public static ServiceStatusData WaitForStatus(BackEnd backEnd, Func<ServiceStatusData, bool> reached)
        {
            DateTime end = DateTime.UtcNow + Patience;
            ServiceStatusData data = Status(backEnd);
            while (!reached(data) && DateTime.UtcNow < end)
            {
                Thread.Sleep(100);
                data = Status(backEnd);
            }
            Assert.True(reached(data));
            return data;
        }

        /// <summary>
        /// Runs the test body on a thread of its own that pumps window messages (the status timer
        /// ticks there), as the console's UI thread does; the thread and its timers end with it.
        /// Its message queue is made first (Mono starts no timer on a thread without one).
        /// </summary>
        public static void OnUiThread(Action body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    Application.DoEvents();
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("On the UI thread: " + failure.Message, failure);
            }
        }

        /// <summary>Pumps messages until the condition holds (or for the time given when it is null).</summary>
        public static void Pump(Func<bool> until, TimeSpan atMost)
        {
            DateTime end = DateTime.UtcNow + atMost;
            while ((until == null || !until()) && DateTime.UtcNow < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(until == null || until());
        }
    }
}
