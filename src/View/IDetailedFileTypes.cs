/*
 * Dialog for editing a file-types profile: the presenter builds a tree of category nodes with
 * extension children, each carrying a data object. It sets enable states by whether the default
 * profile is selected, and reads back the exclusion options and the image day limit, whose spin
 * range it also sets.
 */
using FileServerFrontEnd.Model;
using DevExpress.XtraTreeList.Nodes;

namespace FileServerFrontEnd.View
{
    public interface IDetailedFileTypes
    {
        void ShowFileTypesDlg( string profileName );

        string ProfileName { get; set; }

        bool OkEnabled { set; }

        TreeListNode CreateCategory( string categoryName, object data );       

        void AddExtension( TreeListNode parent, string name, object data );
        
        void SetControlsInitialEnableStates(bool isDefaultProfileSelected);

        void DisplayWarning(string warning);

        bool ExcludeFilesInZip { get; set; }
        bool ExcludeReadOnlyFiles { get; set; }

        bool ExcludeFilesModified { get; set; }

        bool LimitFilesByDate { get; set; }

        int ImgOptOlderThan { get; set; }

        bool ImgOptOlderThanEnabled { set; }

        int SpinImageExcludeDaysMin { set; }
        int SpinImageExcludeDaysMax { set; }
    }
}
