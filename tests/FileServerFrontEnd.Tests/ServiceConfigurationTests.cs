/*
 * Checks that settings made through the console's models and presenters reach the running service
 * and are read back by a new connection. Each test takes a BackEnd from the shared
 * ServiceFixture's Connect and changes something through a LocationsModel, a ScheduleModel with
 * its persistency mediator, or a presenter. It then checks what the service kept through another
 * connection. LoadLocations, LoadSchedule and ShowPreferences each open a connection of their own,
 * so a value read back never comes from the object that wrote it. The small view classes at the
 * end record what the presenters hand them instead of drawing windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Schedule;
using FileServerFrontEnd.View;
using SharedCS;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    /// <summary>
    /// Joins the "Service" collection, which shares one ServiceFixture and turns parallelization
    /// off, so these tests never run alongside other tests that use the same service.
    /// </summary>
    [Collection("Service")]
    public class ServiceConfigurationTests
    {
        /// <summary>
        /// The fixture clears its folders only when it is built, so locations and settings from
        /// earlier tests may still be in the service; the tests find their own entries by path or
        /// by profile name rather than by position.
        /// </summary>
        readonly ServiceFixture _service;

        public ServiceConfigurationTests(ServiceFixture service)
        {
            _service = service;
        }

        // A folder and its exclude rule reach the service and are read back by the next
        // connection; removing the folder takes its rule too.
        [Fact]
        public void AddedFolderIsReadBackAndRemoved()
        {
            string folder = _service.NewFolder("locations");
            Directory.CreateDirectory(Path.Combine(folder, "old"));
            BackEnd backEnd = _service.Connect();
            // Loads the service's current list first, so the model's cache holds what the service
            // has before new paths are added to it.
            LocationsModel locations = LoadLocations(backEnd);
            locations.AddSinglePath(folder, null, null, Location.RuleType.RootFolderPath, null);
            // The subfolder was created on disk above and is added as an exclude rule under the
            // root just added.
            locations.AddSinglePath(Path.Combine(folder, "old"), null, null, Location.RuleType.ExclSubfolderRule, null);

            // A fresh connection and model, so the checks see what the service stored and not the
            // first model's cache.
            LocationsModel readBack = LoadLocations(_service.Connect());
            // FindIndex gives -1 when the folder is missing, and indexing with -1 then throws,
            // which also fails the test.
            int root = readBack.CachedLocations.FindIndex(l => l.Path == folder);
            Assert.Equal(Location.RuleType.RootFolderPath, readBack.CachedLocations[root].FolderType);
            // The rule is expected right after its root in the read-back list; with the root at
            // index 3, the "old" rule must be at index 4.
            Assert.Equal(Location.RuleType.ExclSubfolderRule, readBack.CachedLocations[root + 1].FolderType);

            // The index is into readBack's own CachedLocations, the same list FindIndex searched.
            readBack.RemoveSelectedLocations(new List<int> { root });
            // StartsWith(folder) also matches the "old" subfolder path, so this one check covers
            // both the root and its rule.
            Assert.DoesNotContain(LoadLocations(_service.Connect()).CachedLocations, l => l.Path.StartsWith(folder));
        }

        // A schedule profile with a time slot, made the one in use, is read back; so is
        // going back to the default (continuous running).
        [Fact]
        public void ScheduleInUseIsReadBack()
        {
            var schedule = new ScheduleModel();
            var mediator = new SchedulePersistencyMediator(schedule, _service.Connect());
            // Only this subscription carries the model's changes to the mediator and on to the
            // service; LoadSchedule, which only reads, subscribes nothing.
            schedule.UpdateSchedulePersistency += mediator.OnScheduleChangeRequiringPersistencyUpdate;
            var profile = new ScheduleProfile { NameAndId = new ProfileNameIdPair("Nights") };
            // A slot from 22:00 today to 06:00 tomorrow, eight hours that cross midnight.
            DateTime start = DateTime.Today.AddHours(22);
            profile.AddTimeSlot(new ScheduleTimeSlot { StartDateTime = start, EndDateTime = start.AddHours(8), RepeatType = RepeatType.RepeatOnEveryWeekday });
            // The true argument is what makes "Nights" the profile in use, which is checked below.
            schedule.UpdateOrAddProfile(profile, true);

            ScheduleModel readBack = LoadSchedule();
            Assert.Equal(profile.NameAndId, readBack.CurrentProfileNameIdPair);
            // Slot 0 is the only slot this profile was given.
            IScheduleTimeSlot slot = readBack.GetScheduleProfile("Nights").GetTimeSlot(0);
            Assert.Equal(start, slot.StartDateTime);
            Assert.Equal(start.AddHours(8), slot.EndDateTime);
            Assert.Equal(RepeatType.RepeatOnEveryWeekday, slot.RepeatType);

            // Goes through the subscribed handler, so the service is told to go back to the
            // default.
            schedule.CurrentProfileNameIdPair = ProfileNameIdPair.NullProfileNameIdPair();
            Assert.True(LoadSchedule().CurrentProfileNameIdPair.IsDefaultOrNoProfile());
        }

        // The account is shown; an unknown one is refused; another is set (the service
        // restarts and the console reconnects).
        [Fact]
        public void ServiceAccountIsReadAndChanged()
        {
            BackEnd backEnd = _service.Connect();
            var view = new AccountView();
            var presenter = new Presenter.ServiceConfig(view, backEnd.ServiceConfigModel);
            // Loads the service's account details into the view; the fixture's service runs as the
            // local system account at this point.
            presenter.OnChangeServiceConfig();
            Assert.True(view.LocalSystemAccount);

            presenter.OnSaveServiceConfig("no-such-account-here", "secret");
            // A refused account leaves a warning on the view and the view open.
            Assert.Equal(ServiceConfigWarning.InvalidAccount, view.Warning);
            Assert.False(view.Closed);

            presenter.OnSaveServiceConfig(Environment.UserName, "secret");
            Assert.True(view.Closed);
            // After a successful save, the BackEnd reports an account other than local system and
            // is Ready again once the service has restarted.
            Assert.False(backEnd.IsServiceConfiguredAsLocalSystem);
            Assert.Equal(RCStates.Ready, backEnd.GetRCStates());
        }

        // Preferences reach the service and are shown next time; in single-pass mode the
        // pause minutes are not sent.
        [Fact]
        public void PreferencesAreKeptByTheService()
        {
            var view = new PreferencesView();
            BackEnd backEnd = _service.Connect();
            // The one BackEnd serves all five of the presenter's back-end parameters.
            var presenter = new Presenter.Preferences(view, backEnd, backEnd, backEnd, backEnd, backEnd);
            presenter.OnOKClicked(true, 42, true, true);
            ShowPreferences(view);
            // DisplayView's order is loop, minutes, last-accessed, update-times, so the arguments
            // true, 42, true, true come back as "True 42 True True".
            Assert.Equal("True 42 True True", view.Shown);

            presenter.OnOKClicked(false, 7, false, false);
            ShowPreferences(view);
            // The loop flag is false here, so 7 is not sent and the 42 saved before is shown.
            Assert.Equal("False 42 False False", view.Shown);
        }

        /// <summary>
        /// Empty SettingsModel and FileTypesModel are enough here; InitialiseLocations fills
        /// CachedLocations from the service.
        /// </summary>
        static LocationsModel LoadLocations(BackEnd backEnd)
        {
            var locations = new LocationsModel(backEnd, new SettingsModel(), new FileTypesModel(), backEnd);
            locations.InitialiseLocations();
            return locations;
        }

        ScheduleModel LoadSchedule()
        {
            var schedule = new ScheduleModel();
            // Building the mediator on a new connection loads the service's schedule into the
            // model; the mediator is not kept and nothing subscribes to it.
            new SchedulePersistencyMediator(schedule, _service.Connect());
            return schedule;
        }

        void ShowPreferences(PreferencesView view)
        {
            BackEnd backEnd = _service.Connect();
            // Uses a new connection and presenter but the caller's view, so each call overwrites
            // view.Shown.
            new Presenter.Preferences(view, backEnd, backEnd, backEnd, backEnd, backEnd).OnShowDialog();
        }

        /// <summary>
        /// Records the warning and whether Close was called; the Password and WaitCursor setters
        /// throw their values away.
        /// </summary>
        class AccountView : View.IServiceConfig
        {
            /// <summary>
            /// Stays null until the presenter shows a warning.
            /// </summary>
            public ServiceConfigWarning? Warning;
            public bool Closed;
            public string UserName { get; set; }
            public string Password { set { } }
            public bool LocalSystemAccount { get; set; }
            public bool WaitCursor { set { } }
            public void Close() { Closed = true; }
            public void ShowServiceConfigView() { }
            public void ShowWarning(ServiceConfigWarning warning) { Warning = warning; }
        }

        /// <summary>
        /// Keeps each value the presenter sets and turns them into one string when DisplayView is
        /// called.
        /// </summary>
        class PreferencesView : IPreferences
        {
            bool _loop, _lastAccessed, _updateTimes;
            int _minutes;
            public string Shown;
            public void SetOptRunningMode(bool isAutoLoopMode) { _loop = isAutoLoopMode; }
            public void SetDateFilter(bool useLastAccessed) { _lastAccessed = useLastAccessed; }
            public void SetUpdateTimes(bool updateTimes) { _updateTimes = updateTimes; }
            public void SetAntiThrashingMins(int iMins) { _minutes = iMins; }
            public void DisplayView() { Shown = string.Join(" ", _loop, _minutes, _lastAccessed, _updateTimes); }
        }
    }
}
