/*
 * Exposes the application's text, image, icon and colour resources through the shared resource
 * accessor interface so that forms read them from an object instead of directly from the resource
 * classes. Most members simply forward to the application's own resources, a few to the shared
 * library's resources, and one returns a fixed colour. Forms receive the single static instance,
 * as ManageReportsDlg does when it passes it to its base class.
 */
using System.Drawing;
using System.Drawing.Text;

namespace FileServerFrontEnd
{
    /*
     * This class should implement all fields/properties from IResourceAccessor
     * 
     * The Intention of this class is to allow better unit testing
     * 
     * --Resource.resx files will not compile in unit tests
     * --Many Resources refer to Image content - Having to load an image resource to perform a unit test is not
     * ideal and shouldn't be needed
     *
     * In general if a unit test won't compile that means that we cannot test it - Solution is to 
     * abstract away the concrete resource defintions so unit tests can inject constant values
     * 
     * Abstractions should be relevant to the current concrete, not a blanket resource artefact
     */ 
    public class ResourceAccessor : SharedCS.IResourceAccessor
    {
        /// <summary>
        /// The instance is created when the class is first used and is shared by every caller that
        /// reads this field.
        /// </summary>
        public static ResourceAccessor Accessor = new ResourceAccessor();

        /// <summary>
        /// Each property is expression-bodied, so every read goes back to the resource property
        /// instead of holding a value captured earlier.
        /// </summary>
        public string ReparsePointSelectedWarning => Properties.Resources.ReparsePointSelectedWarning;
        /// <summary>
        /// This and AlertImage come from the shared library's resources, not the application's.
        /// </summary>
        public string NotFileSystemDirWarning => SharedCS.Properties.Resources.NotFileSystemDirWarningString;
        public Bitmap AlertImage => SharedCS.Properties.Resources.alert;
        public string MsgBoxTitleStopped => Properties.Resources.MsgBoxTitleStopped;
        public string MsgBoxTitleSinglePassStopped => Properties.Resources.MsgBoxTitleSinglePassStopped;
        public string MsgBoxReportReadyHeader => Properties.Resources.MsgBoxReportReadyHeader;
        public string MsgBoxButtonViewReport => Properties.Resources.MsgBoxButtonViewReport;
        public string MsgBoxButtonClose => Properties.Resources.MsgBoxButtonClose;
        public string MsgBoxButtonCancel => Properties.Resources.MsgBoxButtonCancel;
        public string MsgBoxButtonFinish => Properties.Resources.MsgBoxButtonFinish;
        public string MsgBoxButtonPause => Properties.Resources.MsgBoxButtonPause;
        public string MsgBoxFinishingHeading => Properties.Resources.MsgBoxFinishingHeading;
        public string MsgBoxFinishingText => Properties.Resources.MsgBoxFinishingText;
        public string MsgBoxHeading => Properties.Resources.MsgBoxHeading;
        public string MsgBoxText => Properties.Resources.MsgBoxText;
        public string MsgBoxTitle => Properties.Resources.MsgBoxTitle;
        public Bitmap InformationImage => Properties.ImageResources.information;
        public Bitmap IndeterminateImage => Properties.ImageResources.indeterminate;
        public string EditFolderWindowTitle => Properties.Resources.EditFolderWindowTitle;
        public string LocationSameLevelAsSubFolderRulesWarning => Properties.Resources.LocationSameLevelAsSubFolderRulesWarning;
        public string LocationHasExcludeRulesWarning => Properties.Resources.LocationHasExcludeRulesWarning;
        public string FatalErrorMessagePrefix => Properties.Resources.FatalErrorMessagePrefix;
        public string FatalErrorMessageSuffix => Properties.Resources.FatalErrorMessageSuffix;
        public string NonFatalErrorMessagePrefix => Properties.Resources.NonFatalErrorMessagePrefix;
        public string NonFatalErrorMessageSuffix => Properties.Resources.NonFatalErrorMessageSuffix;
        public string ScanningUnexpectedErrorMessage => Properties.Resources.ScanningUnexpectedErrorMessage;
        public string UnhandledExceptionWindowTitle => Properties.Resources.UnhandledExceptionWindowTitle;
        public string FailedToDeleteReport => Properties.Resources.FailedToDeleteReport;
        public string NoEventSource => Properties.Resources.NoEventSource;
        public string LocationsNotAccessibleTitle => Properties.Resources.LocationsNotAccessibleTitle;
        public string LocationsNotAccessibleHeader=> Properties.Resources.LocationsNotAccessibleHeader;
        public string LocationsNotAccessibleContent => Properties.Resources.LocationsNotAccessibleContent;
        public string LocationsNotAccessibleHelpLinkText => Properties.Resources.LocationsNotAccessibleHelpLinkText;
        /// <summary>
        /// Unlike the other images this is an Icon, read from the image resources rather than the
        /// string resources.
        /// </summary>
        public Icon ApplicationIcon => Properties.ImageResources.ent_fse;
        public string ErrorDlgContinueButtonText => Properties.Resources.ErrorDlgContinueButtonText;
        public string ErrorDlgOkButtonText => Properties.Resources.ErrorDlgOkButtonText;
        public string ReportsDlgOutOfDateWarning => Properties.Resources.ReportsDlgOutOfDateWarning;
        /// <summary>
        /// The property name differs from the resource it reads; it returns the same title text
        /// that ManageReportsDlg uses for its out-of-date warning box.
        /// </summary>
        public string InformationTitleText => Properties.Resources.FSETitleString;

        public string RegisterDlgMeteredTitleText => Properties.Resources.RegisterDlgMeteredTitle;

        public string RegisterDlgNonMeteredTitleText => Properties.Resources.RegisterDlgNonMeteredTitle;

        public string RegisterDlgMeteredTopText => Properties.Resources.RegisterDlgMeteredTopText;

        public string RegisterDlgNonMeteredTopText => Properties.Resources.RegisterDlgNonMeteredTopText;

        public string RegisterDlgSubscriptionTopText => Properties.Resources.RegisterDlgSubscriptionTopText;

        public string RegisterDlgSubscriptionTitleText => Properties.Resources.RegisterDlgSubscriptionTitleText;
        
        /// <summary>
        /// This property and the two after it all return the MsgBoxButtonClose text, so changing
        /// that resource changes all three licence dialog buttons.
        /// </summary>
        public string LicenceDialogClose => MsgBoxButtonClose;

        public string LicenceDialogExit => MsgBoxButtonClose;
        public string LicenceDialogContinue => MsgBoxButtonClose;

        /// <summary>
        /// Not backed by a resource: the colour is fixed in code and does not vary with the
        /// resource culture.
        /// </summary>
        public Color WarningTextColour => Color.DarkRed;

        public string RegistrationHelpLinkText => Properties.Resources.RegistrationHelpLinkText;

        public string AddNewSubscriptionKeyHelpLinkText => Properties.Resources.AddNewSubscriptionKeyHelpLinkText;
    }
}
