// Part of the stand-in for the file-server service: what the service keeps between runs and
// restarts (the configuration the console sends, the preferences, the tracking data), held in
// service-state.json in the state directory. A file that cannot be read as JSON is a bad
// configuration, one the service may not read is access denied, one that cannot be read for
// another reason (an I/O error; a folder of that name) is a fatal error; each lasts until Reset
// Config.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FileServerService
{
    /// <summary>ConfigError values of the console's status data.</summary>
    internal enum ConfigError
    {
        None = 0,
        Fatal = 1,
        BadConfiguration = 6,
        AccessDenied = 7
    }

    internal class PersistedState
    {
        // As sent by the console (kept as given and returned as given).
        public JToken Settings;
        public JToken FileTypes;
        public JToken Schedule;
        public JToken IncludedLocations;
        public JToken ExcludedLocations;

        public bool OptimizationRunningMode;
        public bool UseLastAccessed;
        public int AntiThrashingPauseMins = 60;
        public bool UpdateTimes;
        public bool FirstOptimizationWarningShown;

        public int DetailedScanComplete;
        public long TotalRunningSeconds;

        /// <summary>Tracking group name → full paths of the files it holds.</summary>
        public Dictionary<string, HashSet<string>> TrackingData = new Dictionary<string, HashSet<string>>();
    }

    internal class ServiceState
    {
        /// <summary>The tracking groups of the console's Clean Tracking Data dialog.</summary>
        internal static readonly string[] TrackingGroups =
        {
            "Optimised PDF", "Optimised PowerPoint", "Optimised Word", "Optimised Excel", "Optimised JPEG",
            "Optimised PNG", "Optimised TIFF", "Unsupported content", "JPEGs below minimum",
            "Compression failure", "Unsupported features"
        };

        /// <summary>Texts are kept as sent: dates in them stay text.</summary>
        internal static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        readonly string _file;

        internal PersistedState Data { get; private set; }
        internal ConfigError ConfigError { get; private set; }

        /// <summary>Every read and change of the state holds this lock.</summary>
        internal object Sync { get; } = new object();

        ServiceState(string file)
        {
            _file = file;
        }

        internal static ServiceState Load(string stateDir)
        {
            var state = new ServiceState(Path.Combine(stateDir, "service-state.json"));
            state.Data = new PersistedState();
            try
            {
                // Opening a folder would be refused as access denied; here it is an I/O error.
                if (Directory.Exists(state._file))
                {
                    throw new IOException(state._file + " is a folder");
                }
                if (File.Exists(state._file))
                {
                    state.Data = JsonConvert.DeserializeObject<PersistedState>(File.ReadAllText(state._file), JsonSettings) ?? throw new JsonException("empty state file");
                }
            }
            catch (UnauthorizedAccessException)
            {
                state.ConfigError = ConfigError.AccessDenied;
            }
            catch (JsonException)
            {
                state.ConfigError = ConfigError.BadConfiguration;
            }
            catch (IOException)
            {
                state.ConfigError = ConfigError.Fatal;
            }
            state.EnsureTrackingGroups();
            return state;
        }

        /// <summary>Saves the state; while the configuration is in error the file is left as it is.</summary>
        internal void Save()
        {
            if (ConfigError != ConfigError.None)
            {
                return;
            }
            FileUtil.WriteAllTextReplacing(_file, JsonConvert.SerializeObject(Data, Formatting.Indented, JsonSettings));
        }

        /// <summary>Back to an empty configuration; reports, audit data and tracking data stay.</summary>
        internal void ResetConfiguration()
        {
            var fresh = new PersistedState();
            if (ConfigError == ConfigError.None)
            {
                fresh.TrackingData = Data.TrackingData;
            }
            Data = fresh;
            ConfigError = ConfigError.None;
            EnsureTrackingGroups();
            Save();
        }

        void EnsureTrackingGroups()
        {
            if (Data.TrackingData == null)
            {
                Data.TrackingData = new Dictionary<string, HashSet<string>>();
            }
            foreach (string group in TrackingGroups)
            {
                if (!Data.TrackingData.ContainsKey(group))
                {
                    Data.TrackingData[group] = new HashSet<string>();
                }
            }
        }
    }
}
