using System.Collections.Generic;

namespace FileServerFrontEnd
{
    /// <summary>
    /// The settings-profile combo and its Edit button of a dialog that chooses a settings profile
    /// (AddFolderDlg, AddSubFolderRuleDlg).
    /// </summary>
    public interface ISettingsProfileChooser
    {
        List<ProfileNameIdPair> SettingsProfileOptions { set; }
        bool SettingsProfileEditBtnState { set; }
        string SettingsProfileEditBtnText { set; }
        int SettingsSelProfile { get; set; }
        ProfileNameIdPair SettingsSelProfileNameIdPair { get; set; }
    }

    /// <summary>
    /// The file-types-profile combo and its Edit button of a dialog that chooses a file-types
    /// profile (AddFolderDlg, AddSubFolderRuleDlg).
    /// </summary>
    public interface IFileTypesProfileChooser
    {
        List<ProfileNameIdPair> FileTypesProfileOptions { set; }
        bool FileTypesProfileEditBtnState { set; }
        string FileTypesProfileEditBtnText { set; }
        int FileTypesSelProfile { get; set; }
        ProfileNameIdPair FileTypesSelProfileNameIdPair { get; set; }
    }
}
