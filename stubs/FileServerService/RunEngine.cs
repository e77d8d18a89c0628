// Part of the stand-in for the file-server service: its run. Start Run begins a run on a
// background thread that walks the included locations (skipping excluded sub-folders), counts each
// file of the types the location's file-types profile selects (and the others as unsupported),
// checks it (FileInspector), records it in the audit database and the tracking data, and at the end
// writes the run's report and raises the detailed-scan-complete flag. Pause, Continue, Abort and
// Reset act on it; the schedule in use holds it between time slots; in loop mode it runs again
// after the anti-thrashing pause. Inactive roots (the console's Set Inactive) and the rules under
// them take no part in a run.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace FileServerService
{
    /// <summary>RCStates of the console.</summary>
    internal enum RCState
    {
        Initializing = 0,
        Ready = 1,
        FatalError = 2,
        WaitSchedule = 3,
        Optimizing = 5
    }

    /// <summary>DetailedScanCompleteStatus of the console.</summary>
    internal enum ScanComplete
    {
        NoScanYet = 0,
        Complete = 1,
        NoFiles = 2,
        NoAccess = 3
    }

    internal class RunEngine
    {
        enum Phase
        {
            Idle,
            WaitSchedule,
            Running,
            WaitAntiThrashing
        }

        /// <summary>The extensions of the "default" file-types profile: every type the console offers.</summary>
        static readonly string[] DefaultExtensions =
        {
            "docx", "docm", "doc", "dotx", "dotm", "dot", "xlsx", "xlsm", "xls", "xltx", "xltm", "xlt",
            "jpeg", "jpg", "jpe", "jfif", "jif", "jfi", "pptx", "pptm", "ppt", "ppsx", "ppsm", "pps",
            "potx", "potm", "pot", "pdf", "tif", "tiff"
        };
        static readonly string[] AnalysisGroups = { FileInspector.UnsupportedContent, FileInspector.UnsupportedFeatures, FileInspector.JpegsBelowMinimum };
        const int DefaultImageWidth = 1600;
        const int DefaultImageHeight = 1200;

        readonly ServiceState _state;
        readonly ReportStore _reports;
        readonly string _databasePath;
        readonly Stopwatch _runWatch = new Stopwatch();
        readonly Action<string> _log;

        Phase _phase = Phase.Idle;
        bool _paused;
        bool _stop;
        bool _discard;
        Thread _thread;
        RunSummary _current;
        RunSummary _last;
        DateTime? _antiThrashingEnd;
        DateTime _slotCheckedAt = DateTime.MinValue;
        bool _inSlot = true;

        internal RunEngine(ServiceState state, string stateDir, Action<string> log)
        {
            _log = log;
            _state = state;
            _reports = new ReportStore(stateDir);
            _databasePath = AuditDatabase.PathIn(stateDir);
            AuditDatabase.EnsureCreated(_databasePath);
        }

        object Sync => _state.Sync;

        internal ReportStore Reports => _reports;

        internal string DatabasePath => _databasePath;

        internal RCState State
        {
            get
            {
                lock (Sync)
                {
                    if (_state.ConfigError != ConfigError.None)
                    {
                        return RCState.FatalError;
                    }
                    switch (_phase)
                    {
                        case Phase.Running:
                            // A paused run is held at its next checkpoint: the optimizer is no longer busy.
                            return _paused ? RCState.Ready : RCState.Optimizing;
                        case Phase.WaitSchedule:
                        case Phase.WaitAntiThrashing:
                            return RCState.WaitSchedule;
                        default:
                            return RCState.Ready;
                    }
                }
            }
        }

        internal bool StartRun()
        {
            lock (Sync)
            {
                if (_state.ConfigError != ConfigError.None || _phase != Phase.Idle || _paused)
                {
                    return false;
                }
                _stop = false;
                _discard = false;
                _slotCheckedAt = DateTime.MinValue;
                _phase = InSlot() ? Phase.Running : Phase.WaitSchedule;
                _current = new RunSummary { StartTime = DateTime.Now };
                _runWatch.Reset();
                _thread = new Thread(RunLoop) { IsBackground = true, Name = "run" };
                _thread.Start();
                return true;
            }
        }

        /// <summary>Ends the run (its report is written) or the anti-thrashing wait.</summary>
        internal void Abort()
        {
            lock (Sync)
            {
                _stop = true;
                Monitor.PulseAll(Sync);
            }
        }

        /// <summary>Ends the run without a report and clears its counts, times and the anti-thrashing wait.</summary>
        internal void ResetRun()
        {
            Thread thread;
            lock (Sync)
            {
                _stop = true;
                _discard = true;
                Monitor.PulseAll(Sync);
                thread = _thread;
            }
            thread?.Join();
            lock (Sync)
            {
                _thread = null;
                _phase = Phase.Idle;
                _current = null;
                _runWatch.Reset();
                _antiThrashingEnd = null;
            }
        }

        internal void ResetConfiguration()
        {
            ResetRun();
            lock (Sync)
            {
                _last = null;
                _state.ResetConfiguration();
            }
        }

        internal void ResetDetailedScanComplete()
        {
            lock (Sync)
            {
                _state.Data.DetailedScanComplete = (int)ScanComplete.NoScanYet;
                _state.Save();
            }
        }

        internal void Pause()
        {
            lock (Sync)
            {
                _paused = true;
                _runWatch.Stop();
                Monitor.PulseAll(Sync);
            }
        }

        internal void Continue()
        {
            lock (Sync)
            {
                _paused = false;
                if (_phase == Phase.Running)
                {
                    _runWatch.Start();
                }
                Monitor.PulseAll(Sync);
            }
        }

        internal void Shutdown()
        {
            ResetRun();
        }

        internal bool ScanFoundFiles()
        {
            lock (Sync)
            {
                RunSummary run = _current ?? _last;
                return run != null && run.SupportedCount > 0;
            }
        }

        /// <summary>The live report of the current run, else of the last one; null when there is none.</summary>
        internal string OptimizeReport()
        {
            lock (Sync)
            {
                RunSummary run = _current ?? _last;
                return run == null ? null : ReportStore.OptimizeReport(run, DateTime.Now);
            }
        }

        /// <summary>ServiceStatusData of the console.</summary>
        internal JObject StatusData()
        {
            lock (Sync)
            {
                DateTime now = DateTime.Now;
                DateTime? slotStart;
                bool inSlot = Schedule.InSlot(_state.Data.Schedule, now, out slotStart);
                int timeSlotState = _phase == Phase.WaitAntiThrashing ? 2 : inSlot ? 0 : 1;
                RunSummary run = _current ?? _last;
                TimeSpan current = _phase == Phase.Idle ? TimeSpan.Zero : _runWatch.Elapsed;
                TimeSpan total = TimeSpan.FromSeconds(_state.Data.TotalRunningSeconds) + current;

                return new JObject
                {
                    ["RCStatus"] = (int)State,
                    ["LMState"] = 0,
                    ["RCConfigError"] = (int)_state.ConfigError,
                    ["OptimizationRunningMode"] = _state.Data.OptimizationRunningMode,
                    ["Registered"] = false,
                    ["NextTimeSlotStartTimeStr"] = (slotStart ?? now).ToString("o", CultureInfo.InvariantCulture),
                    ["NextAntiThrashingEndDateTimeStr"] = _antiThrashingEnd?.ToString("o", CultureInfo.InvariantCulture) ?? "",
                    ["TimeSlotState"] = timeSlotState,
                    ["ReclaimedFileSizesStr"] = "0-0",
                    ["TotalRunningTimesStr"] = Clock(current) + "-" + Clock(total),
                    ["FileCountsStr"] = run == null ? "0-0-0" : run.SupportedCount + "-" + run.TotalCount + "-" + run.UnsupportedCount,
                    ["PipeError"] = false,
                    ["DetailedScanComplete"] = _state.Data.DetailedScanComplete
                };
            }
        }

        static string Clock(TimeSpan t)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (long)t.TotalHours, t.Minutes, t.Seconds);
        }

        // ---- the run thread ----

        class Include
        {
            internal string Path;
            internal FileTypesProfile FileTypes;
            internal int MaxImageWidth;
            internal int MaxImageHeight;
        }

        class FileTypesProfile
        {
            internal HashSet<string> Extensions;
            internal bool IncludeReadOnly;
            internal bool IncludeFilesInZip;
            internal int MinimumImageAgeDays;

            internal bool Selects(string extension)
            {
                return Extensions.Contains(extension) || (extension == "zip" && IncludeFilesInZip);
            }
        }

        class RunConfig
        {
            internal List<Include> Includes = new List<Include>();
            internal List<string> Excludes = new List<string>();
            internal bool UseLastAccessed;
        }

        void RunLoop()
        {
            while (true)
            {
                RunSummary run;
                RunConfig config;
                lock (Sync)
                {
                    run = _current;
                    config = Snapshot();
                    run.IncludedFolders.AddRange(TopLevel(config.Includes).Select(i => i.Path));
                }

                bool completed = false;
                bool failed = false;
                try
                {
                    completed = Checkpoint() && Walk(run, config);
                }
                catch (Exception e) when (!(e is ThreadAbortException))
                {
                    failed = true;
                    _log("Run failed: " + e);
                }

                ScanComplete flag;
                lock (Sync)
                {
                    _runWatch.Stop();
                    if (_discard)
                    {
                        return;
                    }
                    run.EndTime = DateTime.Now;
                    run.Outcome = failed ? RunOutcome.Error : completed ? RunOutcome.Completed : RunOutcome.Aborted;
                    _state.Data.TotalRunningSeconds += (long)_runWatch.Elapsed.TotalSeconds;
                    int roots = run.IncludedFolders.Count;
                    int unreachableRoots = run.IncludedFolders.Count(r => run.InaccessibleFolders.Contains(r));
                    flag = roots > 0 && unreachableRoots == roots ? ScanComplete.NoAccess :
                           run.SupportedCount == 0 ? ScanComplete.NoFiles : ScanComplete.Complete;
                }

                _reports.Save(run);

                lock (Sync)
                {
                    _last = run;
                    _current = null;
                    _runWatch.Reset();
                    _state.Data.DetailedScanComplete = (int)flag;
                    _state.Save();

                    bool again = _state.Data.OptimizationRunningMode && completed && !_stop && !_discard;
                    if (again)
                    {
                        _phase = Phase.WaitAntiThrashing;
                        _antiThrashingEnd = DateTime.Now.AddMinutes(Math.Max(1, _state.Data.AntiThrashingPauseMins));
                        while (!_stop && DateTime.Now < _antiThrashingEnd)
                        {
                            Monitor.Wait(Sync, 1000);
                        }
                        _antiThrashingEnd = null;
                        again = !_stop;
                    }
                    if (!again)
                    {
                        _phase = Phase.Idle;
                        _thread = null;
                        return;
                    }
                    _slotCheckedAt = DateTime.MinValue;
                    _phase = InSlot() ? Phase.Running : Phase.WaitSchedule;
                    _current = new RunSummary { StartTime = DateTime.Now };
                }
            }
        }

        /// <summary>
        /// Between files: false once the run is to end; waits while the service is paused or
        /// outside the schedule's time slots. The run's clock runs only while it walks.
        /// </summary>
        bool Checkpoint()
        {
            lock (Sync)
            {
                while (true)
                {
                    if (_stop)
                    {
                        return false;
                    }
                    if (_paused)
                    {
                        Monitor.Wait(Sync, 1000);
                        continue;
                    }
                    if (!InSlot())
                    {
                        _phase = Phase.WaitSchedule;
                        _runWatch.Stop();
                        Monitor.Wait(Sync, 1000);
                        continue;
                    }
                    _phase = Phase.Running;
                    _runWatch.Start();
                    return true;
                }
            }
        }

        /// <summary>Whether the schedule allows running now (looked at once a second at most). Called under the lock.</summary>
        bool InSlot()
        {
            DateTime now = DateTime.Now;
            if (now - _slotCheckedAt >= TimeSpan.FromSeconds(1))
            {
                DateTime? unused;
                _inSlot = Schedule.InSlot(_state.Data.Schedule, now, out unused);
                _slotCheckedAt = now;
            }
            return _inSlot;
        }

        /// <summary>The configuration a run works from, read when it starts. Called under the lock.</summary>
        RunConfig Snapshot()
        {
            var config = new RunConfig { UseLastAccessed = _state.Data.UseLastAccessed };
            var fileTypes = new Dictionary<string, FileTypesProfile>(StringComparer.OrdinalIgnoreCase);
            foreach (JToken profile in Profiles(_state.Data.FileTypes))
            {
                string id = (string)profile["UniqueIdStr"];
                if (id == null)
                {
                    continue;
                }
                int days;
                int.TryParse((string)profile["ImgOptOlderThan"], out days);
                fileTypes[id] = new FileTypesProfile
                {
                    Extensions = new HashSet<string>((profile["ExtensionTypes"] as JArray ?? new JArray()).Select(e => ((string)e ?? "").TrimStart('.').ToLowerInvariant())),
                    IncludeReadOnly = (string)profile["IncludeReadOnly"] == "True",
                    IncludeFilesInZip = (string)profile["IncludeFilesInZip"] == "True",
                    MinimumImageAgeDays = days
                };
            }
            var settings = new Dictionary<string, JToken>(StringComparer.OrdinalIgnoreCase);
            foreach (JToken profile in Profiles(_state.Data.Settings))
            {
                string id = (string)profile["UniqueIdStr"];
                if (id != null)
                {
                    settings[id] = profile;
                }
            }

            var inactive = Locations(_state.Data.IncludedLocations).Where(l => (bool?)l["IsActive"] == false)
                .Select(l => NormalisePath((string)l["Path"])).Where(p => p.Length > 0).ToList();
            foreach (JToken location in Locations(_state.Data.IncludedLocations))
            {
                string path = NormalisePath((string)location["Path"]);
                if (path.Length == 0 || inactive.Any(p => IsUnder(path, p)))
                {
                    continue;
                }
                FileTypesProfile types;
                if (!fileTypes.TryGetValue((string)location["FiletypesProfIdStr"] ?? "", out types))
                {
                    types = new FileTypesProfile { Extensions = new HashSet<string>(DefaultExtensions), IncludeReadOnly = true, IncludeFilesInZip = true };
                }
                var include = new Include { Path = path, FileTypes = types, MaxImageWidth = DefaultImageWidth, MaxImageHeight = DefaultImageHeight };
                JToken settingsProfile;
                if (settings.TryGetValue((string)location["SettingsProfIdStr"] ?? "", out settingsProfile))
                {
                    ApplyImageSettings(include, settingsProfile);
                }
                config.Includes.Add(include);
            }
            foreach (JToken location in Locations(_state.Data.ExcludedLocations))
            {
                string path = NormalisePath((string)location["Path"]);
                if (path.Length > 0)
                {
                    config.Excludes.Add(path);
                }
            }
            return config;
        }

        /// <summary>"Enable resizing" with "Screen width" × "Screen height" of a settings profile; without resizing no JPEG is below the minimum.</summary>
        static void ApplyImageSettings(Include include, JToken settingsProfile)
        {
            var values = new Dictionary<string, string>();
            foreach (JToken pair in settingsProfile["SettingsProps"] as JArray ?? new JArray())
            {
                string key = (string)pair["Key"];
                if (key != null && !values.ContainsKey(key))
                {
                    values[key] = (string)pair["Value"];
                }
            }
            string value;
            if (values.TryGetValue("Enable resizing", out value) && value != "True")
            {
                include.MaxImageWidth = include.MaxImageHeight = 0;
                return;
            }
            int number;
            if (values.TryGetValue("Screen width", out value) && int.TryParse(value, out number))
            {
                include.MaxImageWidth = number;
            }
            if (values.TryGetValue("Screen height", out value) && int.TryParse(value, out number))
            {
                include.MaxImageHeight = number;
            }
        }

        static IEnumerable<JToken> Profiles(JToken persisted)
        {
            return persisted?.Type == JTokenType.Object && persisted["Profiles"] is JArray profiles ? profiles : Enumerable.Empty<JToken>();
        }

        static IEnumerable<JToken> Locations(JToken persisted)
        {
            return persisted?.Type == JTokenType.Object && persisted["Locations"] is JArray locations ? locations : Enumerable.Empty<JToken>();
        }

        bool Walk(RunSummary run, RunConfig config)
        {
            DateTime now = DateTime.Now;
            using (var audit = new AuditDatabase(_databasePath))
            {
                foreach (Include root in TopLevel(config.Includes))
                {
                    if (!Directory.Exists(root.Path))
                    {
                        lock (Sync)
                        {
                            run.InaccessibleFolders.Add(root.Path);
                        }
                        continue;
                    }

                    var pending = new Stack<string>();
                    pending.Push(root.Path);
                    while (pending.Count > 0)
                    {
                        string dir = pending.Pop();
                        Include include = RuleFor(dir, config);
                        if (include == null && !config.Includes.Any(i => IsUnder(i.Path, dir)))
                        {
                            continue;
                        }

                        string[] files, subdirs;
                        try
                        {
                            files = Directory.GetFiles(dir);
                            subdirs = Directory.GetDirectories(dir);
                        }
                        catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
                        {
                            lock (Sync)
                            {
                                run.InaccessibleFolders.Add(dir);
                            }
                            continue;
                        }

                        if (include != null)
                        {
                            Array.Sort(files, StringComparer.Ordinal);
                            foreach (string file in files)
                            {
                                if (!Checkpoint())
                                {
                                    return false;
                                }
                                ProcessFile(run, file, dir, include, config.UseLastAccessed, now, audit);
                            }
                        }

                        Array.Sort(subdirs, StringComparer.Ordinal);
                        for (int i = subdirs.Length - 1; i >= 0; i--)
                        {
                            if (!IsLink(subdirs[i]))
                            {
                                pending.Push(subdirs[i]);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>Linked folders are not followed (they could lead round in a circle).</summary>
        static bool IsLink(string dir)
        {
            try
            {
                return (File.GetAttributes(dir) & FileAttributes.ReparsePoint) != 0;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        void ProcessFile(RunSummary run, string file, string dir, Include include, bool useLastAccessed, DateTime now, AuditDatabase audit)
        {
            var info = new FileInfo(file);
            long length;
            DateTime lastWriteUtc, lastUsed;
            bool readOnly;
            try
            {
                length = info.Length;
                lastWriteUtc = info.LastWriteTimeUtc;
                lastUsed = useLastAccessed ? info.LastAccessTime : info.LastWriteTime;
                readOnly = (info.Attributes & FileAttributes.ReadOnly) != 0;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                audit.Record(dir, Path.GetFileName(file), DateTime.UtcNow, 0, e is FileNotFoundException ? AuditStatus.Deleted : AuditStatus.Failed);
                return;
            }

            string extension = Path.GetExtension(file).TrimStart('.').ToLowerInvariant();
            FileTypesProfile types = include.FileTypes;
            bool selected = types.Selects(extension);
            FileKind kind = FileInspector.KindOf(extension);
            lock (Sync)
            {
                run.TotalCount++;
                if (selected)
                {
                    run.SupportedCount++;
                    run.SupportedSize += (ulong)length;
                    run.SizeByKind[kind] = run.SizeOf(kind) + (ulong)length;
                }
                else
                {
                    run.UnsupportedCount++;
                    run.UnsupportedSize += (ulong)length;
                    RunSummary.TypeTotal total;
                    if (!run.UnsupportedByExtension.TryGetValue(extension, out total))
                    {
                        run.UnsupportedByExtension[extension] = total = new RunSummary.TypeTotal();
                    }
                    total.Count++;
                    total.Size += (ulong)length;
                }
            }

            int status;
            if (!selected)
            {
                status = AuditStatus.NoActionRequired;
            }
            else if (readOnly && !types.IncludeReadOnly)
            {
                status = AuditStatus.Excluded;
            }
            else if ((kind == FileKind.JPEG || kind == FileKind.TIFF) && now - lastUsed < TimeSpan.FromDays(types.MinimumImageAgeDays))
            {
                status = AuditStatus.UnderMinimumAge;
            }
            else
            {
                string group;
                status = FileInspector.Inspect(file, extension, kind, include.MaxImageWidth, include.MaxImageHeight, out group);
                if (status == AuditStatus.Analysed)
                {
                    Track(file, group);
                }
            }
            audit.Record(dir, Path.GetFileName(file), lastWriteUtc, length, status);
        }

        void Track(string file, string group)
        {
            lock (Sync)
            {
                foreach (string analysisGroup in AnalysisGroups)
                {
                    _state.Data.TrackingData[analysisGroup].Remove(file);
                }
                if (group != null)
                {
                    _state.Data.TrackingData[group].Add(file);
                }
            }
        }

        /// <summary>The include or exclude rule nearest above the folder: the include, or null when it is excluded.</summary>
        static Include RuleFor(string dir, RunConfig config)
        {
            Include best = null;
            int bestLength = -1;
            foreach (Include include in config.Includes)
            {
                if (IsUnder(dir, include.Path) && include.Path.Length > bestLength)
                {
                    best = include;
                    bestLength = include.Path.Length;
                }
            }
            foreach (string exclude in config.Excludes)
            {
                if (IsUnder(dir, exclude) && exclude.Length > bestLength)
                {
                    best = null;
                    bestLength = exclude.Length;
                }
            }
            return best;
        }

        /// <summary>The included locations that lie under no other.</summary>
        static List<Include> TopLevel(List<Include> includes)
        {
            var roots = new List<Include>();
            foreach (Include include in includes)
            {
                bool nested = includes.Any(other => other != include && other.Path.Length < include.Path.Length && IsUnder(include.Path, other.Path));
                if (!nested && !roots.Any(r => PathEquals(r.Path, include.Path)))
                {
                    roots.Add(include);
                }
            }
            return roots;
        }

        static readonly StringComparison PathComparison =
            Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

        static bool PathEquals(string a, string b) => string.Equals(a, b, PathComparison);

        /// <summary>The path is the folder or lies under it.</summary>
        static bool IsUnder(string path, string folder)
        {
            if (PathEquals(path, folder))
            {
                return true;
            }
            string prefix = folder.EndsWith("/") || folder.EndsWith("\\") ? folder : folder + Path.DirectorySeparatorChar;
            return path.StartsWith(prefix, PathComparison) ||
                   (Path.DirectorySeparatorChar != '/' && path.StartsWith(folder + "/", PathComparison));
        }

        static string NormalisePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            string trimmed = path.TrimEnd('/', '\\');
            return trimmed.Length == 0 || trimmed.EndsWith(":") ? trimmed + Path.DirectorySeparatorChar : trimmed;
        }
    }
}
