/*
 * Fakes shared by the location tests: a service that keeps the last lists it is sent but answers
 * Get requests with nothing, a list view whose selection the test sets, a dialog that records the
 * last warning and OK state, and a disposable folder tree under the temp path. A test class that
 * declares its own fakes with these names uses those instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FileServerFrontEnd.View;
using SharedCS;

namespace FileServerFrontEnd.Tests
{
    /// <summary>The service side of the locations list: keeps what it is sent.</summary>
    class FakeLocationsService : IPersistLocations, IRunManager
    {
        /// <summary>
        /// Each Set replaces the list, so this holds only the last list sent.
        /// </summary>
        public List<PersistedLocation> Included = new List<PersistedLocation>();
        public List<PersistedLocation> Excluded = new List<PersistedLocation>();
        /// <summary>
        /// The message is left unfilled, so a model loading from this fake starts with an empty
        /// list.
        /// </summary>
        public void GetIncludedLocations(IStructuredMessage locsData) { }
        public void GetExcludedLocations(IStructuredMessage locsData) { }
        public void SetIncludedLocations(List<PersistedLocation> locs) { Included = locs; }
        public void SetExcludedLocations(List<PersistedLocation> locs) { Excluded = locs; }
        public bool IsRegistered() { return false; }
        public void ResetCurrentRunWithAbort(bool locationsAddedOnly) { }
    }

    class FakeLocationsView : ILocations
    {
        public List<int> Selected = new List<int>();
        public void LoadLocationsIntoView(List<LocationDisplayable> paths) { }
        public List<int> GetLocationsListSelectedIndices() { return Selected; }
        public void SetSelectedLocation(string path) { }
        public void SetEmptyLocationsLabelToVisible() { }
    }

    /// <summary>The add/edit folder and sub-folder rule dialogs: show the warning the presenter sets.</summary>
    class FakeFolderDialog : IAddLocation, IAddSubFolderRule
    {
        /// <summary>
        /// Overwritten on every ChangeWarning, so only the latest warning can be read.
        /// </summary>
        public string Warning;
        public bool OkEnabled;
        public bool IsEditMode { set { } }
        public void ShowAddLocationView() { }
        public void ShowAddSubFolderRuleView() { }
        public void ChangeWarning(string warning) { Warning = warning; }
        public void SetWarningVisibility(bool isVisible) { }
        public void SetOKEnabled(bool state) { OkEnabled = state; }
        public void SetInitialControlsState() { }
        public void SetInitialControlsState(string rootPath) { }
        public void SelectFirstChildOfRoot() { }
        public void SetProfilesControlsState(bool enabled) { }
        public void SetTitleText(string title) { }
        public void SetSettingsId(ProfileNameIdPair settingsId) { }
        public void SetFileTypesId(ProfileNameIdPair filetypesId) { }
        public void SelectFolderPath(string pathToSelect) { }
        public void SetFolderTypeControl(bool isIncludedSelected) { }
    }

    /// <summary>A folder tree on disk for the location jobs, removed afterwards.</summary>
    class TempFolders : IDisposable
    {
        /// <summary>
        /// The Guid in "N" form is 32 hex digits with no hyphens, giving each instance its own root
        /// under the temp path.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "fsfe-" + Guid.NewGuid().ToString("N"));

        public TempFolders(params string[] folders)
        {
            foreach (string folder in folders)
            {
                // CreateDirectory also makes missing parents, so "data/old" creates data too, and
                // tests can use disk["data"] without listing it.
                Directory.CreateDirectory(this[folder]);
            }
        }

        /// <summary>
        /// Only builds the path; nothing is created for names not passed to the constructor.
        /// </summary>
        public string this[string folder] { get { return Path.Combine(Root, folder); } }

        /// <summary>
        /// Deletes recursively, taking every folder the test made below Root.
        /// </summary>
        public void Dispose() { Directory.Delete(Root, true); }
    }
}
