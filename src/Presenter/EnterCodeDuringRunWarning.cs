/*
 * Shows a single-button modal warning dialog over the main form whenever OnShowWarning is raised.
 */
using System.Windows.Forms;
using SharedCS;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    public class EnterCodeDuringRunWarning
    {
        public readonly IMain _iMainView;

        public EnterCodeDuringRunWarning(IMain iMainView)
        {
            _iMainView = iMainView;
        }

        public void ShowCustomTaskDialog(Form parent)
        {
            // This call blocks until the user closes the dialog. Button 1 is its only button and
            // the accept button.
            CustomTaskDialog.ShowCustomTaskDialogSync(new CustomTaskDialogConfig
            {
                parent = parent,
                button1String = Resources.CloseBtnText,
                icon = SharedCS.Properties.Resources.alert,
                titleString = Resources.WarningDlgTitleText,
                contentString = Resources.EnterCodeDuringRunWarningText,
                acceptButton = CustomTaskDialog.ButtonEnum.BUTTON_1
            });
        }

        public void OnShowWarning()
        {
            // Skips the dialog while another custom task dialog is open, so repeated notifications
            // don't stack dialogs.
            if (!CustomTaskDialog.TaskDialogOpen)
            {
                ShowCustomTaskDialog(_iMainView.Form);
            }
        }
    }
}
