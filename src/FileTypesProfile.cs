/*
 * Holds a file-types profile: a list of extension types, flags for read-only and zipped files, an
 * integer threshold and a version string. It is built either from direct values or from a
 * persisted profile. Both constructors set the inherited _errorLoadingProfile flag when required
 * input is missing. In that case they assign nothing else, so FileExtensions stays null and the
 * flags stay false. The property setters replace values without any checks.
 */
using System;
using System.Collections.Generic;

namespace FileServerFrontEnd
{    
    public class FileTypesProfile : BaseProfile
    {
        List<ExtensionType> _fileExtensions;
        bool _includeReadOnly;
        bool _includeFilesInZip;
        int _imgOptOlderThan;
        string _version;

        public FileTypesProfile(string profileName,
                                List<ExtensionType> fileExtensions, 
                                bool includeZip, 
                                bool includeReadonly,
                                int imgOptOlderThan,
			                    string version) : base(profileName)
        {
            // A null name or null extension list marks the profile as failed, and the block below
            // is then skipped entirely.
            _errorLoadingProfile = ((profileName == null) || (null == fileExtensions));

            if (!_errorLoadingProfile)
            {
                _includeFilesInZip = includeZip;
                _includeReadOnly = includeReadonly;
                // A new list is made, so adding or removing items in the caller's list does not
                // affect this profile; each item is passed through Clone before it is added.
                _fileExtensions = new List<ExtensionType>();
                _imgOptOlderThan = imgOptOlderThan;

                foreach (ExtensionType ext in fileExtensions)
                {
                    _fileExtensions.Add(ext.Clone());
                }

                _version = version;
            }
        }

        public FileTypesProfile(FileTypesPersistencyProfile persistProf)
            : base(new ProfileNameIdPair(persistProf.Name, new UniqueProfileID(persistProf.UniqueIdStr)))
        {
            // Missing extension data or a missing id string marks failure; Name itself is not
            // checked here.
            _errorLoadingProfile = (null == persistProf.ExtensionTypes) || (null == persistProf.UniqueIdStr); ;

            if (!_errorLoadingProfile)
            {
                // Build the data sets that are stored in _fileExtensions from persistProf.ExtensionTypes...
                FileTypeDescriptions fileTypeDescriptions = new FileTypeDescriptions();
                List<ExtensionType> _fileExtensionsTemp;
                // FileTypeDescriptions turns the persisted extension entries into ExtensionType
                // objects, and its out list becomes the profile's list.
                fileTypeDescriptions.CreateExtensionsTypesFromList(persistProf.ExtensionTypes, out _fileExtensionsTemp);

                _fileExtensions = _fileExtensionsTemp;
                // The flags are stored as text and compared exactly with "True", so "true" or any
                // other value reads as false.
                _includeFilesInZip = persistProf.IncludeFilesInZip == "True";
                _includeReadOnly = persistProf.IncludeReadOnly == "True";
				_version = persistProf.Version;

                try
                {
                    // A string that cannot be converted, such as "abc", fails the whole profile,
                    // although the extensions, flags and version are already assigned by then;
                    // "30" gives 30.
                    _imgOptOlderThan = Convert.ToInt32(persistProf.ImgOptOlderThan);
                }
                catch
                {
                    _errorLoadingProfile = true;
                    return;
                }

				
            }
        }

        #region Properties associated with FileTypes Profile

        public List<ExtensionType> FileExtensions
        {
            get { return _fileExtensions; }
            set { _fileExtensions = value; }
        }

        public bool IncludeReadOnlyFiles
        {
            get { return _includeReadOnly; }
            set { _includeReadOnly = value; }
        }

        public bool IncludeFilesInZip
        {
            get { return _includeFilesInZip; }
            set { _includeFilesInZip = value; }
        }

        public int ImgOptOlderThan
        {
            get { return _imgOptOlderThan; }
            set { _imgOptOlderThan = value; }
        }

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        #endregion
    }
}
