// Part of the stand-in for the Windows service host (System.ServiceProcess / System.Management):
// where the stand-in service program lives and the files through which the controller and the
// program talk. The program (FileServerService.exe) sits beside the running exe; its state
// directory is $FILESERVER_SERVICE_STATE_DIR, or by default a folder under the user's local
// application data. In it:
//   service.status   written by the program: "<pid> <ServiceControllerStatus>" ("0 StartPending
//                    <ticks>" is written by Start before the program runs);
//   service.control  written by the controller, read and deleted by the program: "stop", "pause"
//                    or "continue";
//   service.config   the service's configuration ("StartName=<account>").
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace System.ServiceProcess
{
    internal static class StandInServiceFiles
    {
        internal const string StateDirVariable = "FILESERVER_SERVICE_STATE_DIR";
        internal const string ServiceExeName = "FileServerService.exe";
        /// <summary>How long a start written by Start counts as pending before the program writes its own status.</summary>
        static readonly TimeSpan StartPendingLimit = TimeSpan.FromSeconds(60);

        internal static string StateDirectory
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable(StateDirVariable);
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FileServerServiceStandIn");
                }
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        internal static string ServiceExePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ServiceExeName);

        internal static bool ServiceInstalled => File.Exists(ServiceExePath);

        static string StatusFile => Path.Combine(StateDirectory, "service.status");
        static string ControlFile => Path.Combine(StateDirectory, "service.control");
        static string ConfigFile => Path.Combine(StateDirectory, "service.config");

        internal static ServiceControllerStatus ReadStatus()
        {
            string text = ReadText(StatusFile);
            if (string.IsNullOrEmpty(text))
            {
                return ServiceControllerStatus.Stopped;
            }
            string[] parts = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int pid;
            ServiceControllerStatus status;
            if (parts.Length < 2 || !int.TryParse(parts[0], out pid) || !Enum.TryParse(parts[1], out status))
            {
                return ServiceControllerStatus.Stopped;
            }
            if (pid == 0)
            {
                // Written by Start just before launching: pending until the program takes over.
                long ticks;
                bool recent = parts.Length > 2 && long.TryParse(parts[2], out ticks) &&
                              DateTime.UtcNow - new DateTime(ticks, DateTimeKind.Utc) < StartPendingLimit;
                return recent ? status : ServiceControllerStatus.Stopped;
            }
            return ProcessAlive(pid, File.GetLastWriteTimeUtc(StatusFile)) ? status : ServiceControllerStatus.Stopped;
        }

        internal static void MarkStartPending()
        {
            WriteText(StatusFile, "0 " + ServiceControllerStatus.StartPending + " " + DateTime.UtcNow.Ticks);
        }

        internal static void SendControl(string command)
        {
            WriteText(ControlFile, command);
        }

        internal static void ClearControl()
        {
            File.Delete(ControlFile);
        }

        internal static string ReadConfig(string key, string defaultValue)
        {
            string text = ReadText(ConfigFile);
            if (text != null)
            {
                foreach (string line in text.Split('\n'))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    {
                        return line.Substring(eq + 1).Trim();
                    }
                }
            }
            return defaultValue;
        }

        internal static void WriteConfig(string key, string value)
        {
            var lines = new StringBuilder();
            string text = ReadText(ConfigFile);
            if (text != null)
            {
                foreach (string line in text.Split('\n'))
                {
                    int eq = line.IndexOf('=');
                    if (line.Trim().Length > 0 && !(eq > 0 && line.Substring(0, eq).Trim() == key))
                    {
                        lines.Append(line.TrimEnd('\r')).Append('\n');
                    }
                }
            }
            lines.Append(key).Append('=').Append(value).Append('\n');
            WriteText(ConfigFile, lines.ToString());
        }

        /// <summary>
        /// The process runs and is the one that wrote the status (a process started after the
        /// status was written has only been given a reused process id).
        /// </summary>
        static bool ProcessAlive(int pid, DateTime statusWrittenUtc)
        {
            try
            {
                using (Process p = Process.GetProcessById(pid))
                {
                    return !p.HasExited && p.StartTime.ToUniversalTime() <= statusWrittenUtc.AddSeconds(2);
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>Reads a whole small file; null when it does not exist. Retries while the writer replaces it.</summary>
        static string ReadText(string path)
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return File.Exists(path) ? File.ReadAllText(path) : null;
                }
                catch (IOException) when (attempt < 10)
                {
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>Writes through a temporary file and a rename, so that a reader sees the old or the new text whole.</summary>
        static void WriteText(string path, string text)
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
