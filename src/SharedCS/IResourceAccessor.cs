/*
 * Every member is a getter only, so callers read these values but cannot replace them; an
 * implementation decides where each one comes from. The members run in groups: the bitmaps, the
 * icon and the colour first, then window titles and error texts, message-box captions and
 * headings, folder-location warnings, and licence-dialog button captions.
 */
using System.Drawing;

namespace SharedCS
{
    /// <summary>
    /// The texts, images and colours that the views and presenters take from the resources
    /// (implemented by FileServerFrontEnd.ResourceAccessor), so that they can be given other values.
    /// </summary>
    public interface IResourceAccessor
    {
        Bitmap AlertImage { get; }
        Bitmap InformationImage { get; }
        Bitmap IndeterminateImage { get; }
        Icon ApplicationIcon { get; }
        /// <summary>
        /// A Color rather than a text, so a view can assign it directly to a control's colour
        /// property.
        /// </summary>
        Color WarningTextColour { get; }
        string EditFolderWindowTitle { get; }
        string ErrorDlgContinueButtonText { get; }
        string ErrorDlgOkButtonText { get; }
        string FailedToDeleteReport { get; }
        /// <summary>
        /// Fatal and non-fatal errors each have their own prefix and suffix text, so the two kinds
        /// can be worded differently.
        /// </summary>
        string FatalErrorMessagePrefix { get; }
        string FatalErrorMessageSuffix { get; }
        string NonFatalErrorMessagePrefix { get; }
        string NonFatalErrorMessageSuffix { get; }
        string LocationHasExcludeRulesWarning { get; }
        string LocationSameLevelAsSubFolderRulesWarning { get; }
        string LocationsNotAccessibleTitle { get; }
        string LocationsNotAccessibleHeader { get; }
        string LocationsNotAccessibleContent { get; }
        string MsgBoxButtonCancel { get; }
        string MsgBoxButtonClose { get; }
        string MsgBoxButtonFinish { get; }
        string MsgBoxButtonPause { get; }
        string MsgBoxButtonViewReport { get; }
        string MsgBoxFinishingHeading { get; }
        string MsgBoxFinishingText { get; }
        string MsgBoxHeading { get; }
        string MsgBoxReportReadyHeader { get; }
        string MsgBoxText { get; }
        string MsgBoxTitle { get; }
        string MsgBoxTitleStopped { get; }
        string ReparsePointSelectedWarning { get; }
        string NotFileSystemDirWarning { get; }
        /// <summary>
        /// Three captions for the licence dialog's buttons.
        /// </summary>
        string LicenceDialogClose { get; }
        string LicenceDialogExit { get; }
        string LicenceDialogContinue { get; }
    }
}
