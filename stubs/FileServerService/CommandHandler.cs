// Part of the stand-in for the file-server service: the answers to the 38 commands of the
// console's BackEnd. A request is the envelope {"MessageID":"<command>","Data":<body>}; structured
// replies use the same envelope, the others are plain text.
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FileServerService
{
    internal class CommandHandler
    {
        const string BadState = "ERR:Bad state";
        const string NoProfilesExist = "No Profiles Exist";
        const string NoLocationsExist = "No Locations Exist";

        readonly ServiceState _state;
        readonly RunEngine _engine;

        internal CommandHandler(ServiceState state, RunEngine engine)
        {
            _state = state;
            _engine = engine;
        }

        internal string Handle(string request)
        {
            JObject message;
            try
            {
                message = JsonConvert.DeserializeObject<JObject>(request, ServiceState.JsonSettings);
            }
            catch (JsonException)
            {
                return "ERR:Unreadable request";
            }
            string command = (string)message?["MessageID"];
            JToken data = message?["Data"];
            if (data != null && data.Type == JTokenType.Null)
            {
                data = null;
            }

            switch (command)
            {
                case "Query State":
                    return ((int)_engine.State).ToString();
                case "Update service status data":
                    return Envelope("Update service status data response", _engine.StatusData());

                case "Read About Details":
                    return Envelope(command, Licence.AboutDetails());
                case "Register Product":
                    return Envelope(command, Licence.Register((string)data?["Name"], (string)data?["Code"]));
                case "Unregister Product":
                    Licence.Unregister();
                    return "Unregister Complete";

                case "Start Run":
                    return _engine.StartRun() ? "Start OK" : BadState;
                case "Abort Run":
                    _engine.Abort();
                    return "Abort OK";
                case "Reset Run And Antithrashing":
                    _engine.ResetRun();
                    return "Reset Run And Antithrashing OK";
                case "Reset Config":
                    _engine.ResetConfiguration();
                    return "Reset Config OK";
                case "Reset Detailed Scan Complete":
                    _engine.ResetDetailedScanComplete();
                    return "Reset Detailed Scan Complete OK";

                case "Query Settings":
                    return Stored(command, _state.Data.Settings, NoProfilesExist);
                case "Update Settings":
                    Change(d => d.Settings = data);
                    return "Settings Update Complete";
                case "Query Filetypes":
                    return Stored(command, _state.Data.FileTypes, NoProfilesExist);
                case "Update Filetypes":
                    Change(d => d.FileTypes = data);
                    return "Filetypes Update Complete";
                case "Query Schedule":
                    return Stored(command, _state.Data.Schedule, "No Schedule");
                case "Update Schedule":
                    Change(d => d.Schedule = data);
                    return "Update Schedule Complete";
                case "Query Included Locations":
                    return Stored(command, _state.Data.IncludedLocations, NoLocationsExist);
                case "Update Included Locations":
                    Change(d => d.IncludedLocations = data);
                    return "Locations Update Complete";
                case "Query Excluded Locations":
                    return Stored(command, _state.Data.ExcludedLocations, NoLocationsExist);
                case "Update Excluded Locations":
                    Change(d => d.ExcludedLocations = data);
                    return "Locations Update Complete";

                case "List Detailed Scan Reports":
                    return Envelope(command, new JObject { ["Reports"] = new JArray(_engine.Reports.List()) });
                case "Query Detailed Scan Report XML":
                    return Envelope(command, new JObject { ["Xml"] = _engine.Reports.Read((string)data?["Filename"]) });
                case "Delete Evaluation Reports":
                    _engine.Reports.Delete((data?["Reports"] as JArray)?.Select(r => (string)r));
                    return "Delete Reports Complete";
                case "Query Optimized Report XML":
                    string xml = _engine.OptimizeReport();
                    return xml == null ? "No Optimized report exists" : Envelope(command, new JObject { ["Xml"] = xml });

                case "Query Optimization Running Mode":
                    return Bool(_state.Data.OptimizationRunningMode);
                case "Set Optimization Running Mode":
                    Change(d => d.OptimizationRunningMode = (bool?)data?["Value"] ?? false);
                    return "Set Complete";
                case "Query Use Last Accessed":
                    return Bool(_state.Data.UseLastAccessed);
                case "Set Use Last Accessed":
                    Change(d => d.UseLastAccessed = (bool?)data?["Value"] ?? false);
                    return "Set Complete";
                case "Get AntiThrashing Pause Mins":
                    return _state.Data.AntiThrashingPauseMins.ToString();
                case "Set AntiThrashing Pause Mins":
                    int? minutes = (int?)data?["Value"];
                    if (minutes >= 1 && minutes <= 99999)
                    {
                        Change(d => d.AntiThrashingPauseMins = minutes.Value);
                    }
                    return "Set Complete";
                case "Query Update Times":
                    return Bool(_state.Data.UpdateTimes);
                case "Set Update Times":
                    Change(d => d.UpdateTimes = (bool?)data?["Value"] ?? false);
                    return "Set Complete";
                case "Query First Optimization Warning Shown":
                    return Bool(_state.Data.FirstOptimizationWarningShown);
                case "Set First Optimization Warning Shown":
                    Change(d => d.FirstOptimizationWarningShown = (bool?)data?["Value"] ?? false);
                    return "Set Complete";

                case "Query scan found files":
                    return Bool(_engine.ScanFoundFiles());
                case "Query Tracking Data":
                    return Envelope(command, TrackingCounts());
                case "Clean Tracking Data":
                    CleanTracking(data as JArray);
                    return "Clean Tracking Data Complete";
                case "Query Database Path":
                    return _engine.DatabasePath;

                default:
                    return "ERR:Unknown command";
            }
        }

        static string Envelope(string messageId, JToken data)
        {
            return new JObject { ["MessageID"] = messageId, ["Data"] = data }.ToString(Formatting.None);
        }

        static string Bool(bool value) => value ? "true" : "false";

        string Stored(string command, JToken stored, string noneReply)
        {
            lock (_state.Sync)
            {
                return stored == null ? noneReply : Envelope(command, stored);
            }
        }

        void Change(System.Action<PersistedState> change)
        {
            lock (_state.Sync)
            {
                change(_state.Data);
                _state.Save();
            }
        }

        JObject TrackingCounts()
        {
            lock (_state.Sync)
            {
                var counts = new JObject();
                foreach (string group in ServiceState.TrackingGroups)
                {
                    counts[group] = _state.Data.TrackingData[group].Count;
                }
                return counts;
            }
        }

        void CleanTracking(JArray groups)
        {
            lock (_state.Sync)
            {
                foreach (JToken group in groups ?? new JArray())
                {
                    if (_state.Data.TrackingData.TryGetValue((string)group ?? "", out var files))
                    {
                        files.Clear();
                    }
                }
                _state.Save();
            }
        }
    }

    /// <summary>
    /// The registration side. No licence server is reachable here; its stand-in refuses every
    /// code, so the product stays unregistered (an evaluation) and the console's licence check
    /// stays in force.
    /// </summary>
    internal static class Licence
    {
        // RegStatus of the console.
        const int RegStatusInvalid = 0;
        // ProductCode of the console: none registered.
        const int ProductCodeNone = -1;

        internal static JObject AboutDetails()
        {
            return new JObject
            {
                ["RegName"] = "",
                ["Code"] = "",
                ["BuyURL"] = "http://xx.vendor.example/buy",
                ["MoreInfoURL"] = "http://xx.vendor.example/registration",
                ["PCode"] = ProductCodeNone,
                ["IsRegistered"] = false,
                ["RegistrationStatus"] = RegStatusInvalid,
                ["IsExpired"] = false
            };
        }

        /// <summary>Asks the licence server's stand-in, which refuses: the code is invalid.</summary>
        internal static JObject Register(string name, string code)
        {
            return AboutDetails();
        }

        /// <summary>Nothing is registered, so the product is left unregistered.</summary>
        internal static void Unregister()
        {
        }
    }
}
