/*
 * Builds a settings model with two profiles, sends its profile changes through
 * SettingsPersistencyHelper to a capturing service, and gives one profile to a location. When
 * asked to remove a profile in use, the manage presenter raises ShowChangeProfileInUseView; the
 * change presenter and its fake view then move the location to the first offered profile and
 * report the dialog closed, all within that Remove call. The assertions read state captured
 * between the three Remove calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Presenter;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using SharedCS;
using SharedCS.Settings;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class ManageProfilesTests
    {
        // An unused profile is removed at once; one in use first has its locations moved to the chosen
        // replacement, and goes on a second Remove.
        [Fact]
        public void ProfileInUseIsReplacedBeforeItCanBeRemoved()
        {
            var settings = new SettingsModel();
            foreach (string name in new[] { "Small", "Unused" })
            {
                settings.RestoreProfileValues("");
                settings.UpdateOrAddProfile(name);
            }
            var settingsService = new CapturingSettingsService();
            // The profiles above are created before this subscription, so they are not sent; Sent
            // ends up holding the last change made after it.
            settings.SettingsProfilesChanged += new SettingsPersistencyHelper(settings, settingsService).OnSettingsChangeRequiringPersistencyUpdate;
            var locationsService = new FakeLocationsService();
            // The settings model is passed in so the presenters can tell which profiles the
            // locations use.
            var locations = new LocationsModel(locationsService, settings, null, locationsService);
            UniqueProfileID small = settings.ProfileNames.Single(p => p.Name == "Small").ID;
            locations.AddSinglePath(@"C:\data", small, null, SharedCS.Location.RuleType.RootFolderPath, null);

            var manageView = new FakeManageProfilesView();
            var changeView = new FakeChangeProfileInUseView();
            var manage = new ManageProfiles(manageView, locations, settings, null, null);
            var change = new ChangeProfileInUse(changeView, locations, null);
            manage.ShowChangeProfileInUseView += change.OnShowChangeProfileInUseView;
            changeView.OnShow = (old, profiles) =>
            {
                change.OnReplaceOldProfileAssociationWithNew(old, profiles[0]);
                // Reported straight after the replacement, still within the show call.
                manage.OnChangeProfileInUseViewClosed();
            };

            manage.OnShowManageProfilesView(ProfilesType.SETTINGS);
            // Taken before any removal: Small is in use and Unused is not.
            string[] inUse = manageView.Rows.Select(r => r.ProfileName + ":" + r.InUseLabel).ToArray();
            manage.OnRemoveSelectedProfile(settings.ProfileNames.Single(p => p.Name == "Unused").ID.ToString());
            // Small is in use, so this only opens the change dialog and the profile stays, as
            // afterReplacing shows.
            manage.OnRemoveSelectedProfile(small.ToString());
            string[] afterReplacing = settings.ProfileNames.Select(p => p.Name).ToArray();
            // The location now uses the default profile, so this second Remove deletes Small.
            manage.OnRemoveSelectedProfile(small.ToString());

            Assert.Equal(new[] { "Small:" + Resources.ProfileInUseYes, "Unused:" + Resources.ProfileInUseNo }, inUse);
            Assert.Equal(string.Format(Resources.ChangeProfileInUseInUseLabel, "Small"), changeView.InUseLabel);
            // Small is not offered as its own replacement and Unused is already gone, leaving only
            // the default.
            Assert.Equal(new[] { settings.DefaultProfileString }, changeView.Choices);
            Assert.Equal("default", locationsService.Included.Single().SettingsProfIdStr);
            Assert.Equal(new[] { "Small" }, afterReplacing);
            // The last message sent holds no profiles, so the default is not among the persisted
            // ones.
            Assert.Empty(settingsService.Sent.GetData().Profiles);
            // With no profiles left, the view gets the empty-list label.
            Assert.Equal(string.Format(Resources.ManageProfilesEmptyProfilesList, Resources.SettingsProfile), manageView.EmptyLabel);
        }

        private class CapturingSettingsService : IPersistSettingsProfiles
        {
            public StructuredMessage<PersistProfiles<SettingsPersistencyProfile>> Sent;
            public void GetSettingsProfiles(IStructuredMessage settingsData) { }
            public void SetSettingsProfiles(IStructuredMessage settingsData)
            {
                // The cast throws, failing the test, if the helper sends any other message type.
                Sent = (StructuredMessage<PersistProfiles<SettingsPersistencyProfile>>)settingsData;
            }
        }

        private class FakeManageProfilesView : IManageProfiles
        {
            public List<ProfileDisplayable> Rows;
            public string EmptyLabel;
            public void ShowManageProfilesView(string titleText, Enum type) { }
            public void LoadProfilesData(List<ProfileDisplayable> profileNames) { Rows = profileNames; }
            public void SetControlsState(bool selectionExists) { }
            public void SetEmptyProfilesLabelToVisible(string labelText) { EmptyLabel = labelText; }
        }

        private class FakeChangeProfileInUseView : IChangeProfileInUse
        {
            public Action<ProfileNameIdPair, List<ProfileNameIdPair>> OnShow;
            public string InUseLabel;
            public string[] Choices;
            public void ShowChangeProfileInUseView(string titleText, ProfileNameIdPair profileNameId, List<SharedCS.Location> locations, List<ProfileNameIdPair> profiles)
            {
                Choices = profiles.Select(p => p.Name).ToArray();
                // Records the offered names first, then runs the test's callback with the profile
                // being replaced and the offered list.
                OnShow(profileNameId, profiles);
            }
            public void AddLocationsListBox() { }
            public void RemoveLocationsListBox() { }
            public void ClearLocationsListBox() { }
            public void SetInUseLabelText(string txt) { InUseLabel = txt; }
            public void SetChooseProfileLabelText(string txt) { }
            public void LoadLocationsListBox(List<SharedCS.Location> locations) { }
            public void LoadProfilesComboBox(List<ProfileNameIdPair> profiles) { }
            public void SetProfileSelectedIndex(int index) { }
        }
    }
}
