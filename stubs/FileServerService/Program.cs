// Stands in for the file-server Windows service that the console controls and talks to (no
// registry serves it). A console program started by the ServiceController stand-in (stubs/
// ServiceHost): it writes its status to, and takes stop/pause/continue from, its state directory
// ($FILESERVER_SERVICE_STATE_DIR, or a folder under the user's local application data), and
// answers the console's commands on the named pipe BackEnd connects to.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace FileServerService
{
    internal static class Program
    {
        /// <summary>The pipe name of src/BackEnd.cs (const RunCoordinatorPipeName).</summary>
        internal const string PipeName = @"{D181CEBE-B499-4e37-87E7-91109C070554}";
        internal const string StateDirVariable = "FILESERVER_SERVICE_STATE_DIR";

        static int Main(string[] args)
        {
            string stateDir = Environment.GetEnvironmentVariable(StateDirVariable);
            if (string.IsNullOrEmpty(stateDir))
            {
                stateDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FileServerServiceStandIn");
            }
            Directory.CreateDirectory(stateDir);

            var host = new ServiceProcessHost(stateDir);
            AppDomain.CurrentDomain.UnhandledException += (s, e) => host.OnFatal(e.ExceptionObject as Exception);
            return host.Run();
        }
    }

    /// <summary>
    /// The service's life: status file, control requests, the pipe server and the run engine.
    /// </summary>
    internal class ServiceProcessHost
    {
        static readonly TimeSpan ControlPollInterval = TimeSpan.FromMilliseconds(100);

        readonly string _stateDir;
        readonly string _statusFile;
        readonly string _controlFile;
        readonly int _pid = Process.GetCurrentProcess().Id;

        internal ServiceProcessHost(string stateDir)
        {
            _stateDir = stateDir;
            _statusFile = Path.Combine(stateDir, "service.status");
            _controlFile = Path.Combine(stateDir, "service.control");
        }

        internal int Run()
        {
            if (OtherInstanceRunning())
            {
                Log("Another instance serves this state directory; exiting.");
                return 1;
            }
            WriteStatus("StartPending");
            var state = ServiceState.Load(_stateDir);
            var engine = new RunEngine(state, _stateDir, Log);
            var commands = new CommandHandler(state, engine);
            var pipe = new PipeServer(Program.PipeName, commands.Handle, Log);
            pipe.Start();
            WriteStatus("Running");

            while (true)
            {
                string control = TakeControl();
                switch (control)
                {
                    case "stop":
                        WriteStatus("StopPending");
                        engine.Shutdown();
                        WriteStatus("Stopped");
                        return 0;
                    case "pause":
                        WriteStatus("PausePending");
                        engine.Pause();
                        WriteStatus("Paused");
                        break;
                    case "continue":
                        WriteStatus("ContinuePending");
                        engine.Continue();
                        WriteStatus("Running");
                        break;
                }
                Thread.Sleep(ControlPollInterval);
            }
        }

        internal void OnFatal(Exception e)
        {
            Log("Unhandled exception: " + e);
            try
            {
                WriteStatus("Stopped");
            }
            catch (IOException)
            {
            }
        }

        internal void Log(string text)
        {
            try
            {
                File.AppendAllText(Path.Combine(_stateDir, "service.log"), DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>The status file names another live process (Start writes pid 0 before launching this one).</summary>
        bool OtherInstanceRunning()
        {
            try
            {
                string[] parts = File.Exists(_statusFile) ? File.ReadAllText(_statusFile).Split(' ') : new string[0];
                int pid;
                if (parts.Length < 2 || !int.TryParse(parts[0], out pid) || pid == 0 || pid == _pid || parts[1].Trim() == "Stopped")
                {
                    return false;
                }
                using (Process other = Process.GetProcessById(pid))
                {
                    // A process started after the status was written has only been given a reused id.
                    return !other.HasExited && other.StartTime.ToUniversalTime() <= File.GetLastWriteTimeUtc(_statusFile).AddSeconds(2);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException || e is IOException)
            {
                return false;
            }
        }

        string TakeControl()
        {
            try
            {
                if (!File.Exists(_controlFile))
                {
                    return null;
                }
                string text = File.ReadAllText(_controlFile).Trim();
                File.Delete(_controlFile);
                return text;
            }
            catch (IOException)
            {
                return null;
            }
        }

        void WriteStatus(string status)
        {
            FileUtil.WriteAllTextReplacing(_statusFile, _pid + " " + status);
        }
    }

    internal static class FileUtil
    {
        /// <summary>Writes through a temporary file and a rename, so a reader sees the old or the new text whole.</summary>
        internal static void WriteAllTextReplacing(string path, string text)
        {
            string temp = path + "." + Process.GetCurrentProcess().Id + ".tmp";
            File.WriteAllText(temp, text);
            if (File.Exists(path))
            {
                File.Replace(temp, path, null);
            }
            else
            {
                File.Move(temp, path);
            }
        }
    }
}
