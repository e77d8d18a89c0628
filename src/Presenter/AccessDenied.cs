/*
 * Shows an access-denied task dialog over the main view's form and turns the user's choice into
 * one of two events. OnShowAccessDeniedView shows nothing while a task dialog is already open or
 * the main view has modal dialogs. Otherwise ShowCustomTaskDialog blocks until a button is chosen,
 * with OnShowHelp hooked to the help link only for that time. Button2 raises ServiceConfigClicked,
 * and any other result raises CloseMainDlg.
 */
using SharedCS;
using System;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    public class AccessDenied
    {
        public delegate void CloseMainDlgHandler();
        public delegate void ServiceConfigClickedHandler();

        public event CloseMainDlgHandler CloseMainDlg;
        public event ServiceConfigClickedHandler ServiceConfigClicked;

        public readonly IMain _iMainView;

        public AccessDenied(IMain iMainView)
        {
            _iMainView = iMainView;
        }

        public void OnShowHelp()
        {
            HelpDocProvider helpDocProvider = new HelpDocProvider();
            helpDocProvider.ShowHelp("error-access-denied");
        }

        public CustomTaskDialog.ButtonEnum ShowCustomTaskDialog(System.Windows.Forms.Form parent)
        {
            CustomTaskDialogConfig config = new CustomTaskDialogConfig();
            config.parent = parent;
            config.button1String = Properties.Resources.CloseBtnText;
            config.button2String = Properties.Resources.AccessDeniedConfigureServiceBtn;
            config.icon = SharedCS.Properties.Resources.alert;
            config.titleString = Properties.Resources.FSETitleString;
            config.contentString = Properties.Resources.AccessDeniedMsgBoxText;
            // Button2 is both the accept button and the result that OnShowAccessDeniedView treats
            // as a request to configure the service.
            config.acceptButton = CustomTaskDialog.ButtonEnum.Button2;
            config.cancelButton = CustomTaskDialog.ButtonEnum.Button1;
            config.helpTextString = Properties.Resources.AccessDeniedHelpLinkText;
            // The help-link event is static, so the handler is removed as soon as the blocking
            // call returns. If it stayed attached, the help link in any later task dialog would
            // open this page too.
            CustomTaskDialog.HelpLinkPressedEvent += OnShowHelp;

            CustomTaskDialog.ButtonEnum result = CustomTaskDialog.ShowCustomTaskDialogSync(config);

            CustomTaskDialog.HelpLinkPressedEvent -= OnShowHelp;
            return result;
        }

        public void OnShowAccessDeniedView()
        {
            if (!CustomTaskDialog.TaskDialogOpen && !_iMainView.IsShowingModalDialogs())
            {
                if (ShowCustomTaskDialog(_iMainView.Form).Equals(CustomTaskDialog.ButtonEnum.Button2))
                {
                    LaunchServiceConfigView();
                }
                else
                {
                    if (CloseMainDlg != null)
                    {
                        CloseMainDlg();
                    }
                }  
            }
        }
        private void LaunchServiceConfigView()
        {
            if (ServiceConfigClicked != null)
            {
                ServiceConfigClicked();
            }
        }
    }
}
