using System.Windows.Forms;
using SharedCS;
using FileServerFrontEnd.Properties;

using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    public class FatalError
    {
        public delegate void CloseMainDlgHandler();

        public event CloseMainDlgHandler CloseMainDlg;

        public readonly IMain _iMainView;

        public FatalError(IMain iMainView)
    {
            _iMainView = iMainView;
    }

        public void OnShowHelp()
        {
            HelpDocProvider helpdocProv = new HelpDocProvider();
            helpdocProv.ShowHelp("error-unexpected");
        }

        public void ShowCustomTaskDialog(Form parent)
        {
            CustomTaskDialogConfig config = new CustomTaskDialogConfig();
            config.parent = parent;
            config.button1String = Resources.CloseBtnText;
            config.icon = SharedCS.Properties.Resources.alert;
            config.titleString = Resources.FSETitleString;
            config.contentString = Resources.FatalErrorMsgBoxText;
            config.acceptButton = CustomTaskDialog.ButtonEnum.BUTTON_1;
            config.helpTextString = Resources.FatalErrorHelpLinkText;

            // The help handler is subscribed only while this dialog is open, because the help link
            // event is static and other dialogs would otherwise open this help page.
            CustomTaskDialog.HelpLinkPressedEvent += OnShowHelp;
            CustomTaskDialog.ShowCustomTaskDialogSync(config);
            CustomTaskDialog.HelpLinkPressedEvent -= OnShowHelp;
        }

        /// <summary>
        /// This delegate observes events from its observable, a model's fatal error.
        /// It causes a view to appear in response to the observable because this is a presenter.
        /// </summary>
        public void OnShowFatalErrorView()
        {
            // Application may receive fatal error more than once for something like shutdown process or restart process
            // If custom task dialog is already being shown, return now.
            // Also return if any form is showing a modal dialog
            if (!CustomTaskDialog.TaskDialogOpen && !_iMainView.IsShowingModalDialogs())
            {
                // The synchronous call blocks, so the main window is closed only after the user
                // dismisses the error.
                ShowCustomTaskDialog(_iMainView.Form);

                // After we notify user regarding fatal error, close the application.
                if (CloseMainDlg != null)
                    CloseMainDlg();
            }
        }
    }
}
