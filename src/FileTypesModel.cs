/*
 * Keeps a working file-type selection: the selected extensions, the read-only and in-zip flags,
 * and an image age threshold. It also keeps a list of named saved profiles. Editing methods change
 * only the working selection. RestoreProfileValues copies a saved profile into the selection, or
 * resets it to built-in defaults. UpdateOrAddProfile copies the selection back into the profile
 * whose ID matches the current pair, or adds a new profile. Profiles move to and from storage as
 * string-based persistency records, and FileTypesProfilesChanged is raised after a profile is
 * saved or removed.
 */
using System;
using System.Collections.Generic;
using FileServerFrontEnd.Model;
using SharedCS.Settings;
using System.Collections.ObjectModel;

namespace FileServerFrontEnd
{
    public class FileTypesModel : IFileTypes, IProfileChooser, IProfilesAccessor
    {
        public delegate void FileTypesProfilesChangedHandler();
        /// <summary>
        /// Raised only at the end of UpdateOrAddProfile and after a successful RemoveProfile;
        /// selection edits and RestoreFromPersistency do not raise it.
        /// </summary>
        public event FileTypesProfilesChangedHandler FileTypesProfilesChanged;

        #region Private Members and Methods
        /// <summary>
        /// Supplies the known ExtensionType objects per category and turns extension strings into
        /// ExtensionType lists.
        /// </summary>
        private IFileTypeDescriptions _fileTypeDescriptions;
        /// <summary>
        /// Contains and Remove are used for membership here, so selection checks depend on how
        /// ExtensionType compares for equality.
        /// </summary>
        private List<ExtensionType> _selectedFileExtensions;
        private bool _includeReadOnly;
        private bool _includeFilesInZip;
        private int _imgOptOlderThan;
        /// <summary>
        /// The ID part decides which stored profile UpdateOrAddProfile overwrites;
        /// RestoreProfileValues gives it a null ID for the default and for unknown names.
        /// </summary>
        private ProfileNameIdPair _currentProfileNameIdPair;
        /// <summary>
        /// Only read and written through PreviousSelProfileNameIdPair; nothing else in this class
        /// uses it.
        /// </summary>
        private ProfileNameIdPair _previousSelFileTypes;
        private static string VERSION_FTP = "1";
        /// <summary>
        /// Stamped into every profile written by UpdateOrAddProfile, both new and updated ones.
        /// </summary>
        private string _version = VERSION_FTP;
        /// <summary>
        /// IsUniqueName checks names for callers, but this list itself does not stop duplicate
        /// names.
        /// </summary>
        private List<FileTypesProfile> _fileTypesProfiles = new List<FileTypesProfile>();
        private void InitializeModel()
        {
            RestoreDefaultValues();
        }
        /// <summary>
        /// Resets the working selection to a fixed set of 30 extension strings, sets both flags to
        /// true and the age to 1; it leaves the profile list and the current pair untouched.
        /// </summary>
        private void RestoreDefaultValues()
        {
            List<string> list = new List<string>();

            // PowerPoint File Extensions
            list.Add("pptx"); list.Add("pptm"); list.Add("ppt"); list.Add("ppsx"); list.Add("ppsm");
            list.Add("pps"); list.Add("potx"); list.Add("potm"); list.Add("pot");

            // Word File Extensions
            list.Add("docx"); list.Add("docm"); list.Add("doc"); list.Add("dotx"); list.Add("dotm");
            list.Add("dot");

            // Excel File Extensions
            list.Add("xlsx"); list.Add("xlsm"); list.Add("xls"); list.Add("xltx"); list.Add("xltm");
            list.Add("xlt");

            // Pdf File Extensions
            list.Add("pdf");

            // Jpeg File Extensions
            list.Add("jpeg"); list.Add("jpg"); list.Add("jpe"); list.Add("jfif"); list.Add("jif"); list.Add("jfi");

            // Tiff File Extensions
            list.Add("tif"); list.Add("tiff");

            _selectedFileExtensions.Clear();
            // The out parameter replaces the list reference, so the selection becomes whatever
            // list CreateExtensionsTypesFromList builds from these strings.
            _fileTypeDescriptions.CreateExtensionsTypesFromList(list, out _selectedFileExtensions);

            _includeReadOnly = true;
            _includeFilesInZip = true;
            _imgOptOlderThan = 1;
        }

        #endregion Private Members and Methods

        #region Public API
        /// <summary>
        /// `_fileTypeDescriptions` and `_selectedFileExtensions` must exist before InitializeModel,
        /// because RestoreDefaultValues calls Clear and CreateExtensionsTypesFromList on them; the
        /// two flags set next are overwritten by the defaults anyway.
        /// </summary>
        public FileTypesModel()
        {
            _fileTypeDescriptions = new FileTypeDescriptions();
            _selectedFileExtensions = new List<ExtensionType>();
            _includeReadOnly = true;
            _includeFilesInZip = true;

            InitializeModel();

            // Starts with the null pair, so no stored profile is bound until one is restored or
            // saved.
            _currentProfileNameIdPair = ProfileNameIdPair.NullProfileNameIdPair();
        }

        public ProfileNameIdPair DefaultProfileNameId
        {
            // The default profile carries a null ID, the same as the pair RestoreProfileValues
            // sets for a default name.
            get { return new ProfileNameIdPair(DefaultProfileString, null); }
        }

        /// <summary>
        /// No built-in profiles besides the default one.
        /// </summary>
        public ReadOnlyCollection<ProfileNameIdPair> ExtraBuiltInProfiles
        {
            get { return new List<ProfileNameIdPair>().AsReadOnly(); }
        }

        public ProfileNameIdPair CurrentProfileNameIdPair
        {
            get { return _currentProfileNameIdPair; }
            set { _currentProfileNameIdPair = value; }
        }
        public ProfileNameIdPair PreviousSelProfileNameIdPair
        {
            get { return _previousSelFileTypes; }
            set { _previousSelFileTypes = value; }
        }
        public string DefaultProfileString
        {
            get
            {
                return Properties.Resources.FileTypesDefaultProfileString;
            }
        }
        public string NewProfileString
        {
            get
            {
                return Properties.Resources.FileTypesNewProfileString;
            }
        }
        public ProfilesType ProfileType
        {
            get
            {
                return ProfilesType.FileTypes;
            }
        }
        public FileTypeInclusion Inclusion
        {
            get
            {
                // Classification is delegated to the descriptions object, working on the current
                // selection.
                return _fileTypeDescriptions.GetGeneralFileTypeInclusion(_selectedFileExtensions);
            }
            set
            {
                // Only ALL has an effect: it replaces the selection with every known extension.
                // Any other value is ignored.
                if (FileTypeInclusion.ALL == value)
                {
                    _fileTypeDescriptions.SetAllExtensions(out _selectedFileExtensions);
                }
            }
        }
        public bool IncludeReadOnlyFiles
        {
            get
            {
                return _includeReadOnly;
            }
            set
            {
                _includeReadOnly = value;
            }
        }
        public bool IncludeFilesInZip
        {
            get
            {
                return _includeFilesInZip;
            }
            set
            {
                _includeFilesInZip = value;
            }
        }
        public int ImgOptOlderThan
        {
            get { return _imgOptOlderThan; }
            set { _imgOptOlderThan = value; }
        }
        /// <summary>
        /// Compares counts only. For example, if the category lists 6 types and 6 selected types
        /// carry that category, it returns ALL; with 5 selected it returns CUSTOM. A category with
        /// no known types gives 0 == 0, so it returns ALL.
        /// </summary>
        public FileTypeInclusion GetFileTypeInclusionForCategory(FileTypeCategory category)
        {
            List<ExtensionType> list = _fileTypeDescriptions.GetAllFileTypesForCategory(category);
            List<ExtensionType> listSelected = _selectedFileExtensions.FindAll(extType => extType._category == category);

            if (list.Count == listSelected.Count)
            {
                return FileTypeInclusion.ALL;
            }
            else
            {
                return FileTypeInclusion.CUSTOM;
            }
        }
        public List<ExtensionType> GetFileExtensionsForCategory(FileTypeCategory category)
        {
            return _fileTypeDescriptions.GetAllFileTypesForCategory(category);
        }
        /// <summary>
        /// Turning a category on goes through ToggleExtension, so types already selected are
        /// skipped. Turning it off removes every selected type of that category in one pass.
        /// </summary>
        public void ToggleCategory(FileTypeCategory category, bool setOn)
        {
            if (setOn)
            {
                List<ExtensionType> types = _fileTypeDescriptions.GetAllFileTypesForCategory(category);
                foreach (ExtensionType extType in types)
                {
                    // For JPEG or TIFF, the first call adds the whole group; later calls in this
                    // loop find their type already present and add nothing.
                    ToggleExtension(extType, true);
                }
            }
            else
            {
                _selectedFileExtensions.RemoveAll(extType => category == extType._category);
            }            
        }
        /// <summary>
        /// JPEG and TIFF act as groups. Switching any one of their extensions on or off adds or
        /// removes every extension the descriptions list for that category. Other categories change
        /// one extension at a time.
        /// </summary>
        public void ToggleExtension(ExtensionType type, bool setOn)
        {
            if (setOn)
            {
                // The Contains check covers only the passed type. In the group branch below, each
                // group member is added without its own check.
                if (!_selectedFileExtensions.Contains(type))
                {
                    if (FileTypeCategory.JPEG != type._category && FileTypeCategory.TIFF != type._category)
                    {
                        _selectedFileExtensions.Add(type);
                    }
                    else
                    {
                        List<ExtensionType> types = null;
                        if (FileTypeCategory.JPEG == type._category)
                        {
                            types = GetFileExtensionsForCategory(FileTypeCategory.JPEG);
                        }
                        else if (FileTypeCategory.TIFF == type._category)
                        {
                            types = GetFileExtensionsForCategory(FileTypeCategory.TIFF);
                        }
                        if (null != types)
                        {
                            foreach (ExtensionType extType in types)
                            {
                                _selectedFileExtensions.Add(extType);
                            }
                        }
                    }
                }
            }
            else
            {
                // List.Remove drops only the first matching entry and does nothing if the type is
                // absent.
                if (FileTypeCategory.JPEG != type._category && FileTypeCategory.TIFF != type._category)
                {
                    _selectedFileExtensions.Remove(type);
                }
                else
                {
                    List<ExtensionType> types = null;
                    if (FileTypeCategory.JPEG == type._category)
                    {
                        types = GetFileExtensionsForCategory(FileTypeCategory.JPEG);
                    }
                    else if (FileTypeCategory.TIFF == type._category)
                    {
                        types = GetFileExtensionsForCategory(FileTypeCategory.TIFF);
                    }
                    if (null != types)
                    {
                        foreach (ExtensionType extType in types)
                        {
                            _selectedFileExtensions.Remove(extType);
                        }
                    }
                }
            }
        }
        public bool IsSelected(ExtensionType type)
        {
            return _selectedFileExtensions.Contains(type);
        }

        /// <summary>
        /// Returns the first profile whose name matches exactly (ordinal, case-sensitive string
        /// equality), or null when none does.
        /// </summary>
        private FileTypesProfile GetProfile(string profileName)
        {
            foreach (FileTypesProfile profile in _fileTypesProfiles)
            {
                if (profileName == profile.NameAndId.Name)
                {
                    return profile;
                }
            }
            return null;
        }
        /// <summary>
        /// Clones each element so the saved profile and the working selection do not share
        /// ExtensionType instances.
        /// </summary>
        private List<ExtensionType> CloneFileExts(List<ExtensionType> extsToClone)
        {
            List<ExtensionType> clone = new List<ExtensionType>();
            foreach (ExtensionType ext in extsToClone)
            {
                clone.Add(ext.Clone());
            }
            return clone;
        }

        // Profile Selector
        public bool RestoreProfileValues(string profileName)
        {
            // A null ID is set first and stays in place for the default and unknown-name paths. An
            // empty name or the settings default string resets to defaults and returns true; a
            // found profile is copied in and returns true; an unknown name resets to defaults and
            // returns false. A null name throws on `.Length`.
            _currentProfileNameIdPair = new ProfileNameIdPair(profileName, null);

            if (profileName.Length == 0 || profileName == Properties.Resources.SettingsDefaultProfileString)
            {
                RestoreDefaultValues();
                return true;
            }

            FileTypesProfile profile = GetProfile(profileName);
            if (null != profile)
            {
                // We are given the name of the target profile to restore and it's stored as a property on this class
                _currentProfileNameIdPair = new ProfileNameIdPair(profileName, profile.NameAndId.ID);
                
                // We are giving a new reference to the list so no one else can try to circumvent the OO design and change
                // components of our data
                _selectedFileExtensions = new List<ExtensionType>();
                // We are copying the value across so that no one can try to change it directly
                _includeFilesInZip = profile.IncludeFilesInZip;
                // see above in relation to the include files in zip
                _includeReadOnly = profile.IncludeReadOnlyFiles;
                // see above
                _imgOptOlderThan = profile.ImgOptOlderThan;

                // See above comments.
                _selectedFileExtensions = CloneFileExts(profile.FileExtensions);
                // Returning true here tells the caller the named profile existed and its values
                // are now the working selection.
                return true;
            }
            else
            {
                RestoreDefaultValues();
                return false;
            }
        }
        public void UpdateOrAddProfile(string profileName)
        {
            // The stored profile is found by the current pair's ID, not by the given name, so
            // saving under a new name renames the bound profile rather than creating a second one.
            FileTypesProfile profile = null;

            for (int i = 0; i < _fileTypesProfiles.Count; i++)
            {
                if (_fileTypesProfiles[i].NameAndId.ID == _currentProfileNameIdPair.ID)
                {
                    profile = _fileTypesProfiles[i];
                    break;
                }
            }

            if (null == profile)
            {
                // The new profile receives the working list directly, while the update branch
                // below passes a clone.
                profile = new FileTypesProfile(profileName, _selectedFileExtensions,
                    _includeFilesInZip, _includeReadOnly, _imgOptOlderThan, _version);
                _fileTypesProfiles.Add(profile);
            }
            else
            {
                profile.FileExtensions = CloneFileExts(_selectedFileExtensions);
                // The name is changed in place on the stored profile's own pair object.
                profile.NameAndId.Name = profileName;
                profile.IncludeFilesInZip = _includeFilesInZip;
                profile.IncludeReadOnlyFiles = _includeReadOnly;
                profile.ImgOptOlderThan = _imgOptOlderThan;
                profile.Version = _version;
            }

            // This means that someone clicked the restore button whilst the default (i.e. restore default file types )
            // profile was selected in which case we need to restore the default values for the model as they would all
            // have been causing an exception as there is no file type data but the same default values as if an existing
            // profile (if they hadn't of clicked restore)
            if (Properties.Resources.FileTypesDefaultProfileString == profileName)
            {
                RestoreDefaultValues();
            }
            // Rebinds the current pair to the saved profile's ID, so the next save updates this
            // same profile instead of adding another.
            _currentProfileNameIdPair = new ProfileNameIdPair(profileName, profile.NameAndId.ID);

            // Using a callback so that the Presenter and any UI components can now reset themselves because I have
            // updated the values internally through the method calls
            if (null != FileTypesProfilesChanged)
            {
                FileTypesProfilesChanged();
            }
        }
        /// <summary>
        /// Profiles other than the current one are checked by name. When the current pair has an
        /// ID, its own profile is skipped, so keeping its existing name counts as unique; when the
        /// ID is null, every stored profile is checked. The default and "new" placeholder strings
        /// are always rejected.
        /// </summary>
        public bool IsUniqueName(string profileName)
        {
            foreach (FileTypesProfile fileTypesProfile in _fileTypesProfiles)
            {
                if (null == _currentProfileNameIdPair.ID || _currentProfileNameIdPair.ID != fileTypesProfile.NameAndId.ID)
                {
                    if (profileName == fileTypesProfile.NameAndId.Name)
                    {
                        return false;
                    }
                }
            }

            if (profileName == DefaultProfileString || profileName == NewProfileString)
            {
                return false;
            }

            return true;
        }
        public List<ProfileNameIdPair> ProfileNames
        {
            get
            {
                // Each entry is a new pair, so callers changing these pairs do not rename stored
                // profiles.
                List<ProfileNameIdPair> nameIdPair = new List<ProfileNameIdPair>();

                foreach (FileTypesProfile profile in _fileTypesProfiles)
                {
                    nameIdPair.Add(new ProfileNameIdPair(profile.NameAndId.Name, profile.NameAndId.ID));
                }
                return nameIdPair;
            }
        }
        /// <summary>
        /// The collection is read-only, but its elements are the stored profile objects themselves.
        /// </summary>
        public ReadOnlyCollection<IBaseProfile> GetProfiles()
        {
            List<IBaseProfile> profiles = new List<IBaseProfile>();

            foreach (FileTypesProfile profile in _fileTypesProfiles)
            {
                profiles.Add(profile);
            }

            return profiles.AsReadOnly();
        }
        public string GetDefaultName()
        {
            return Properties.Resources.FileTypesDefaultProfileString;
        }

        public PersistProfiles<FileTypesPersistencyProfile> GetFileTypesProfilesForPersistency()
        {
            List<FileTypesPersistencyProfile> lfp = new List<FileTypesPersistencyProfile>();

            foreach (FileTypesProfile fileTypesProfile in _fileTypesProfiles)
            {
                // Every field is flattened to a string, and extensions are reduced to their
                // extension text by the helper below.
                FileTypesPersistencyProfile fpp = new FileTypesPersistencyProfile(
                    fileTypesProfile.NameAndId.Name, 
                    fileTypesProfile.NameAndId.ID.ToString(),
                    fileTypesProfile.IncludeReadOnlyFiles.ToString(),
                    fileTypesProfile.IncludeFilesInZip.ToString(), 
                    fileTypesProfile.ImgOptOlderThan.ToString(), 
                    FileTypesPersistencyHelper.ConvertToPersistencyFileTypes(fileTypesProfile.FileExtensions),
                    fileTypesProfile.Version);
                lfp.Add(fpp);
            }
            return new PersistProfiles<FileTypesPersistencyProfile>(lfp);
        }
        /// <summary>
        /// This method builds all the FileTypesProfile objects from the settings and sets them to be the model's list of profiles
        /// </summary>
        /// <param name="persistProfs"></param>
        public void RestoreFromPersistency(List<FileTypesPersistencyProfile> persistProfs)
        {
            // The list is cleared before loading. If a record fails, the exception leaves only the
            // profiles loaded before it.
            _fileTypesProfiles.Clear();

            foreach (FileTypesPersistencyProfile fpp in persistProfs)
            {
                FileTypesProfile ftp = new FileTypesProfile(fpp);
                if (!ftp.ErrorLoadingProfile)
                {
                    _fileTypesProfiles.Add(ftp);
                }
                else
                {
                    throw new Exception("A file types profile could not be restored using data from the back end " + 
                        "as an error occurred when loading it.");
                }
            }
        }
        #region Removing
        /// <summary>
        /// Matches on the ID's string form, removes at most one profile, and raises
        /// FileTypesProfilesChanged only when a profile was removed.
        /// </summary>
        public void RemoveProfile(string uniqueProfileId)
        {
            foreach (FileTypesProfile fileTypesProfile in _fileTypesProfiles)
            {
                if (uniqueProfileId == fileTypesProfile.NameAndId.ID.ToString())
                {
                    _fileTypesProfiles.Remove(fileTypesProfile);

                    // In order to allow other elements (such as the UI) to tell us that they are still subscribed
                    // (even after removing and creating, and file we removed and file we added...) and wanting to be kept
                    // in the loop about any interesting or worthwhile information such as our {now!} new count. So this is
                    // the trigger where we say "anyone still listening out there!?" and the UI (i think it is only the presenter
                    // although maybe soon it could be the classes in the middle... services or whatever we want to call them)
                    // says "yes!" and then makes any changes that it deems necessary.
                    if (null != FileTypesProfilesChanged)
                    {
                        FileTypesProfilesChanged();
                    }
                    // Leaving the loop at once is required: continuing a foreach after removing
                    // from the same list makes the next step throw InvalidOperationException.
                    break;
                }
            }
        }
        #endregion Removing
        /// <summary>
        /// Becomes false once every extension has been toggled off.
        /// </summary>
        public bool AtLeastOneExtensionSelected()
        {
                return _selectedFileExtensions.Count > 0;
        }
        #endregion Public API

        // dynamic persistency code
        public class FileTypesPersistencyHelper
        {
            /// <summary>
            /// Only each ExtensionType's `_extension` string is written out; its category and other
            /// fields are not stored.
            /// </summary>
            public static List<string> ConvertToPersistencyFileTypes(List<ExtensionType> extTypes)
            {
                List<string> persistTypes = new List<string>();
                foreach (ExtensionType extType in extTypes)
                {
                    persistTypes.Add(extType._extension);
                }
                return persistTypes;
            }        
        }
    }
}
