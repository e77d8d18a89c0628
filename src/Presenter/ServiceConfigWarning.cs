/*
 * Shows a service configuration warning with Cancel and Continue over the main form. When Continue
 * is chosen, it records that the first optimization warning was shown and starts the service.
 * OnShowWarning does nothing while another custom task dialog is open. The dialog's help link
 * opens the service configuration help page, but only while this dialog is shown.
 */
using System.Windows.Forms;
using SharedCS;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.Presenter
{
    public class ServiceConfigWarning
    {
        private readonly IMain _iMainView;
        private readonly Model.IServiceStatus _iServiceStatus;

        public ServiceConfigWarning(IMain iMainView, Model.IServiceStatus iServiceStatus)
        {
            _iMainView = iMainView;
            _iServiceStatus = iServiceStatus;
        }

        public void OnShowHelp()
        {
            HelpDocProvider helpdocProv = new HelpDocProvider();
            helpdocProv.ShowHelp("configure-service");
        }

        public CustomTaskDialog.ButtonEnum ShowCustomTaskDialog(Form parent)
        {
            CustomTaskDialogConfig config = new CustomTaskDialogConfig();
            config.parent = parent;
            config.icon = SharedCS.Properties.Resources.alert;
            config.titleString = Resources.FSETitleString;
            config.headerString = Resources.ServiceConfigWarningTitle;
            config.contentString = Resources.ServiceConfigWarningText;
            config.button1String = Resources.CancelBtnText;
            config.button2String = Resources.ContinueBtnText;
            // Continue (button 2) is the accept button and Cancel (button 1) is the cancel button,
            // so the dialog's default and cancel actions map to those choices.
            config.acceptButton = CustomTaskDialog.ButtonEnum.BUTTON_2;
            config.cancelButton = CustomTaskDialog.ButtonEnum.BUTTON_1;
            config.helpTextString = Resources.ServiceConfigWarningLinkText;
            // The handler is attached only around the blocking call and detached afterward, so
            // help links in dialogs shown later do not reach OnShowHelp.
            CustomTaskDialog.HelpLinkPressedEvent += OnShowHelp;
            CustomTaskDialog.ButtonEnum result = CustomTaskDialog.ShowCustomTaskDialogSync(config);
            CustomTaskDialog.HelpLinkPressedEvent -= OnShowHelp;
            return result;
        }

        /// <summary>
        /// This method observes events from its observable, service status when fatal errors happen.
        /// It causes a view to appear in response to the observable because this is a presenter.
        /// </summary>
        public void OnShowWarning()
        {
            if (!CustomTaskDialog.TaskDialogOpen)
            {
                CustomTaskDialog.ButtonEnum result = ShowCustomTaskDialog(_iMainView.Form);

                // Only Continue leads to any action. Any other result leaves the service
                // untouched. The flag is set before Start is called.
                if (result.Equals(CustomTaskDialog.ButtonEnum.BUTTON_2))
                {
                    _iServiceStatus.SetFirstOptimizationWarningShown(true);
                    _iServiceStatus.Start();
                }
            }
        }
    }
}
