/*
 * Adapts a file-types profile chooser to the generic profile-chooser view interface, so one
 * presenter type can drive both file-types and settings choosers. The locations delegate passes
 * the add-folder and sub-folder rule dialogs in as the chooser. Each property forwards straight to
 * the matching file-types property.
 */
using FileServerFrontEnd.View;
using SharedCS.FileTypes;
using SharedCS.Settings;
using System.Collections.Generic;

namespace FileServerFrontEnd
{
    class FileTypesProfileChooserView : View.IProfileChooser
    {
        IFileTypesProfileChooser _fileTypesPC;
        /// <summary>
        /// The option list and the edit button state and text are write-only, so the presenter can
        /// push them but not read them back.
        /// </summary>
        public List<ProfileNameIdPair> ProfileOptions { set => _fileTypesPC.FileTypesProfileOptions = value; }
        public bool ProfileEditButtonEnabled { set => _fileTypesPC.FileTypesProfileEditBtnState = value; }
        public string ProfileEditButtonText { set => _fileTypesPC.FileTypesProfileEditBtnText = value; }
        public int SelectedProfile { get => _fileTypesPC.FileTypesSelProfile; set => _fileTypesPC.FileTypesSelProfile = value; }

        public ProfileNameIdPair SelectedProfileNameIdPair { get => _fileTypesPC.FileTypesSelProfileNameIdPair; set => _fileTypesPC.FileTypesSelProfileNameIdPair = value; }

        public FileTypesProfileChooserView(IFileTypesProfileChooser fileTypesPC)
        {
            _fileTypesPC = fileTypesPC;
        }
    }
}
