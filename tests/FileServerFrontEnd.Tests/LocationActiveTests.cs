/*
 * Builds a model, a presenter and fakes for the service and the list view, and marks a root folder
 * inactive through the presenter. It then loads a second model from the same fake service to check
 * that the inactive state comes back from what was sent. Inside this class the nested fake hides
 * the namespace-level FakeLocationsService, because this one answers Get requests with the stored
 * lists.
 */
using System.Collections.Generic;
using System.Linq;
using FileServerFrontEnd.View;
using SharedCS;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class LocationActiveTests
    {
        // Setting a folder inactive greys its rules too, reaches the service and survives a restart.
        [Fact]
        public void InactiveFolderAndItsRulesAreSentAndReadBack()
        {
            var service = new FakeLocationsService();
            var model = new LocationsModel(service, null, null, service);
            var view = new FakeLocationsView();
            var presenter = new Presenter.Locations(view, model);
            // Without this subscription the presenter never hears of model changes, so the
            // all-inactive notification would not be raised.
            model.LocationsChanged += presenter.OnLocationsChanged;
            bool allInactive = false;
            presenter.StateNotifications.AllRootLocationsInactive += inactive => allInactive = inactive;

            model.AddSinglePath(@"C:\data", null, null, Location.RuleType.RootFolderPath, null);
            model.AddSinglePath(@"C:\data\old", null, null, Location.RuleType.ExclSubfolderRule, null);
            // Only the root folder, added first, is selected; the rule under it has to go inactive
            // along with it.
            view.Selected = new List<int> { 0 };
            presenter.OnSetActiveStatusSelectedLocations(false);

            Assert.All(model.CachedLocations, l => Assert.False(l.IsActive));
            // Single holds because the exclude rule is sent to the excluded list, not the included
            // one.
            Assert.False(service.Included.Single().IsActive);
            Assert.True(allInactive);

            // A second model on the same fake has only the service's replies to go on, as after a
            // restart.
            var restarted = new LocationsModel(service, null, null, service);
            restarted.InitialiseLocations();
            Assert.Equal(2, restarted.CachedLocations.Count);
            Assert.All(restarted.CachedLocations, l => Assert.False(l.IsActive));
        }

        private class FakeLocationsService : IPersistLocations, IRunManager
        {
            public List<PersistedLocation> Included = new List<PersistedLocation>();
            public List<PersistedLocation> Excluded = new List<PersistedLocation>();

            // The service answers with the lists it was last given, as JSON.
            public void GetIncludedLocations(IStructuredMessage locsData) { Reply(locsData, Included); }
            public void GetExcludedLocations(IStructuredMessage locsData) { Reply(locsData, Excluded); }
            public void SetIncludedLocations(List<PersistedLocation> locs) { Included = locs; }
            public void SetExcludedLocations(List<PersistedLocation> locs) { Excluded = locs; }
            public bool IsRegistered() { return false; }
            public void ResetCurrentRunWithAbort(bool locationsAddedOnly) { }

            private static void Reply(IStructuredMessage msg, List<PersistedLocation> locs)
            {
                // The lists are wrapped as a "Reply" message and parsed into the caller's message,
                // so the model reads them the way it reads any reply.
                msg.FromString(new StructuredMessage<PersistLocations>(new PersistLocations(locs)).GenerateMessage("Reply"));
            }
        }

        private class FakeLocationsView : ILocations
        {
            public List<int> Selected = new List<int>();
            public void LoadLocationsIntoView(List<LocationDisplayable> paths) { }
            public List<int> GetLocationsListSelectedIndices() { return Selected; }
            public void SetSelectedLocation(string path) { }
            public void SetEmptyLocationsLabelToVisible() { }
        }
    }
}
