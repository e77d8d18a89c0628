/*
 * Drives the add-multiple, edit-folder, sub-folder-rule and status presenters against one
 * LocationsModel whose service is the recording fake from LocationFakes, with real folders created
 * under a TempFolders root. xUnit builds a new instance of the class for each test, so each test
 * starts with an empty model and service. The fake views run their OnShow callbacks inside the
 * presenter's show call, so the scripted steps happen there in the order written. Warnings are
 * read from FakeFolderDialog and fed back through OnWarningChanged before the OK state is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using SharedCS;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class LocationDialogTests
    {
        private readonly FakeLocationsService _service = new FakeLocationsService();
        private readonly LocationsModel _model;

        public LocationDialogTests()
        {
            // The same fake serves as the location store and the run manager; the two other
            // dependencies are null.
            _model = new LocationsModel(_service, null, null, _service);
        }

        // Typed folders go to the service as roots; an invalid line is left out and a listed folder is not added twice.
        [Fact]
        public void MultipleFoldersAreAddedAsRootsAndInvalidLinesLeftOut()
        {
            using (var disk = new TempFolders("data", "other"))
            {
                var view = new FakeMultipleFoldersView();
                var presenter = new Presenter.AddMultipleLocations(view, _model, ResourceAccessor.Accessor);
                // This runs inside OnShowDialogAndAddMultipleLocations, once the presenter shows
                // the view.
                view.OnShow = () =>
                {
                    presenter.OnMultipleEntriesValueChanged();
                    // With the single empty line the view starts with, OK must be off.
                    view.OkWhenEmpty = view.OKEnabled;
                    // The first line carries a trailing CRLF that must be trimmed, the second
                    // holds a NUL character that no path may contain, and the last repeats the
                    // first, so only data and other should reach the service, in that order.
                    view.Lines = new[] { disk["data"] + "\r\n", "bad\0line", disk["other"], disk["data"] };
                    presenter.OnMultipleEntriesValueChanged();
                    presenter.OnAcceptPaths(view.GetFolders());
                };

                presenter.OnShowDialogAndAddMultipleLocations();

                Assert.False(view.OkWhenEmpty);
                Assert.True(view.OKEnabled);
                Assert.Equal(new[] { disk["data"], disk["other"] }, _service.Included.Select(l => l.Path));
                Assert.All(_model.CachedLocations, l => Assert.Equal(Location.RuleType.RootFolderPath, l.FolderType));
            }
        }

        // A folder holding exclude rules can only be renamed to its parent; another listed folder is a duplicate.
        [Fact]
        public void EditedFolderWarnsOnExcludeRulesAndDuplicates()
        {
            using (var disk = new TempFolders("data/old", "other", "elsewhere"))
            {
                // data has an exclude rule under it and other is a plain root; together they set
                // up both warnings below.
                _model.AddSinglePath(disk["data"], null, null, Location.RuleType.RootFolderPath, null);
                _model.AddSinglePath(disk["data/old"], null, null, Location.RuleType.ExclSubfolderRule, null);
                _model.AddSinglePath(disk["other"], null, null, Location.RuleType.RootFolderPath, null);
                var dialog = new FakeFolderDialog();
                var presenter = new Presenter.EditLocation(dialog, _model, ResourceAccessor.Accessor);
                var warnings = new List<string>();
                Action<string> select = path =>
                {
                    presenter.OnPathSelected(path, null, null);
                    presenter.OnWarningChanged(dialog.Warning);
                    // An empty entry means OK was enabled; otherwise the warning that disabled it
                    // is kept.
                    warnings.Add(dialog.OkEnabled ? "" : dialog.Warning);
                };

                presenter.OnEditLocation(_model.CachedLocations.First(l => l.Path == disk["data"]));
                // Keeping its own path passes; elsewhere does not hold data/old, so it draws the
                // exclude-rules warning; disk.Root is data's parent and passes.
                select(disk["data"]);
                select(disk["elsewhere"]);
                select(disk.Root);
                presenter.OnEditLocation(_model.CachedLocations.First(l => l.Path == disk["other"]));
                // While other is edited, choosing data clashes with a folder already listed, and
                // elsewhere is free.
                select(disk["data"]);
                select(disk["elsewhere"]);
                // Accepting replaces other with elsewhere in what is sent, rather than adding a
                // further entry.
                presenter.OnAcceptPath(disk["elsewhere"], null, null);

                Assert.Equal(new[] { "", ResourceAccessor.Accessor.LocationHasExcludeRulesWarning, "",
                                     SharedCS.Properties.Resources.LocationAlreadyAddedWarningString, "" }, warnings);
                Assert.Contains(_service.Included, l => l.Path == disk["elsewhere"]);
                Assert.DoesNotContain(_service.Included, l => l.Path == disk["other"]);
            }
        }

        // An exclude rule goes under its folder and to the service's exclude list; repeating it, or turning
        // a rule into its folder, is refused.
        [Fact]
        public void SubFolderRulesAreAddedAndEditedWithTheirWarnings()
        {
            // Creating the two rule folders also creates data, their parent.
            using (var disk = new TempFolders("data/old", "data/new"))
            {
                _model.AddSinglePath(disk["data"], null, null, Location.RuleType.RootFolderPath, null);
                var dialog = new FakeFolderDialog();
                var add = new Presenter.AddSubFolderRule(dialog, _model, ResourceAccessor.Accessor);
                add.OnAddSubFolderRule(disk["data"]);
                add.OnExcludeFolderSelected();
                // The folder type passed here matches the exclude choice made just before.
                add.OnPathSelected(disk["data/old"], null, null, Location.RuleType.ExclSubfolderRule);
                add.OnWarningChanged(dialog.Warning);
                // Read before accepting, while the rule is still new.
                bool okForNewRule = dialog.OkEnabled;
                add.OnAcceptPath(disk["data/old"], null, null, false);
                // Selecting the same folder again once it is accepted must draw the
                // already-excluded warning.
                add.OnPathSelected(disk["data/old"], null, null, Location.RuleType.ExclSubfolderRule);
                string repeatWarning = dialog.Warning;

                // The edit presenter shares the dialog fake, so its fields carry over from the add
                // steps until overwritten.
                var edit = new Presenter.EditSubFolderRule(dialog, _model, ResourceAccessor.Accessor);
                edit.OnEditSubFolderRule(_model.CachedLocations.Single(l => l.FolderType == Location.RuleType.ExclSubfolderRule));
                // Choosing the rule's own root folder as its new path is refused.
                edit.OnPathSelected(disk["data"], null, null, Location.RuleType.ExclSubfolderRule);
                string toFolderWarning = dialog.Warning;
                edit.OnPathSelected(disk["data/new"], null, null, Location.RuleType.ExclSubfolderRule);
                edit.OnWarningChanged(dialog.Warning);
                // Accepting moves the rule: the excluded list then holds only data/new, and the
                // included list still only data.
                edit.OnAcceptPath(disk["data/new"], null, null, false);

                Assert.True(okForNewRule);
                Assert.Equal(Resources.LocationAlreadyExcluded, repeatWarning);
                Assert.Equal(Resources.CannotEditRuleToBeFolderWarning, toFolderWarning);
                // This OK state is the one left by the edit presenter after data/new was selected.
                Assert.True(dialog.OkEnabled);
                Assert.Equal(new[] { disk["data"] }, _service.Included.Select(l => l.Path));
                Assert.Equal(new[] { disk["data/new"] }, _service.Excluded.Select(l => l.Path));
            }
        }

        // Selecting a row tells the status presenter how many rows are selected and what the row allows.
        [Fact]
        public void SelectingLocationsReachesTheStatusPresenter()
        {
            // data gets a sub folder on disk, which the status presenter reports as a root with
            // sub folders although no rule is added for it.
            using (var disk = new TempFolders("data/sub", "gone"))
            {
                _model.AddSinglePath(disk["data"], null, null, Location.RuleType.RootFolderPath, null);
                _model.AddSinglePath(disk["gone"], null, null, Location.RuleType.RootFolderPath, null);
                // Deleted after adding, so the list holds a folder that no longer exists on disk.
                System.IO.Directory.Delete(disk["gone"]);
                var view = new FakeLocationsView();
                var locations = new Presenter.Locations(view, _model);
                // Only the view and the model are given; the other dependencies are null.
                var status = new Presenter.ServiceStatus(null, null, view, null, null, _model, null, null);
                // The status presenter learns of selections only through these notifications.
                status.ConnectToLocationsNotifications(locations.StateNotifications);

                view.Selected = new List<int> { 0 };
                locations.OnLocationSelected(disk["data"]);
                bool[] oneExisting = { status.SingleLocationSelectedPathExists, status.SingleLocationSelectedIsRootPathWithSubfolders };
                view.Selected = new List<int> { 1 };
                locations.OnLocationSelected(disk["gone"]);
                bool missingExists = status.SingleLocationSelectedPathExists;
                // With two rows selected the single-selection flag goes false, while the set and
                // active-root flags stay true.
                view.Selected = new List<int> { 0, 1 };
                locations.OnLocationsSelectionChanged();

                Assert.Equal(new[] { true, true }, oneExisting);
                Assert.False(missingExists);
                Assert.Equal(2, status.NumLocationsSelected);
                Assert.False(status.SingleLocationSelectedPathExists);
                Assert.True(status.LocationsAreSet);
                Assert.True(status.ActiveRootLocationsSelected);
                // The selection change leaves the current selection alone, so it still names the
                // last row chosen singly.
                Assert.Equal(disk["gone"], _model.CurrentLocationSelection);
            }
        }

        private class FakeMultipleFoldersView : IAddMultipleLocations
        {
            /// <summary>
            /// One empty entry, the state in which OK must be disabled.
            /// </summary>
            public string[] Lines = { "" };
            public bool OKEnabled { get; set; }
            public bool OkWhenEmpty;
            public Action OnShow;
            /// <summary>
            /// Runs the test's callback, so the scripted steps happen inside the presenter's show
            /// call.
            /// </summary>
            public void ShowView() { OnShow(); }
            public string[] GetFolders() { return Lines; }
        }
    }
}
