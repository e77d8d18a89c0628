/*
 * Shows a one-time prompt offering to run the quick-scan utility when a window is displayed.
 * OnWindowDisplayed checks the model's shown flag, shows a task dialog synchronously through
 * ShowQuickStartMessageCustomTaskDialog, launches the quick scan if the accept button was chosen,
 * and then records the flag so later calls skip the prompt.
 */
using System.Windows.Forms;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Presenter;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using static FileServerFrontEnd.CustomTaskDialog;

namespace FileServerFrontEnd.Presenter
{
    public class QuickScanMessageOnFirstRun
    {
        private Form _parentView;
        private IQuickScanFirstRunMessage _model;

        public QuickScanMessageOnFirstRun(Form parentView, IQuickScanFirstRunMessage model)
        {
            _parentView = parentView;
            _model = model;
        }

        public void OnShowHelp()
        {
            string helpFileName = "How NXPowerLite works.html";
            HelpDocProvider provider = new HelpDocProvider();
            provider.ShowHelp(helpFileName);
        }

        /// <summary>
        /// Button2 carries the yes text and is the accept button, and Button1 carries the no text
        /// and is the cancel button, so callers treat a Button2 result as agreement.
        /// </summary>
        public ButtonEnum ShowQuickStartMessageCustomTaskDialog(Form parent)
        {
            CustomTaskDialogConfig dialogConfig = new CustomTaskDialogConfig();
            dialogConfig.titleString = Properties.Resources.QuickScanAwarenessMessageTitle;
            dialogConfig.icon = ImageResources.information;
            dialogConfig.headerString = Properties.Resources.QuickScanAwarenessMessageHeader;
            dialogConfig.contentString = Properties.Resources.QuickScanAwarenessMessageContent;
            dialogConfig.button2String = Properties.Resources.QuickScanAwarenessMessageYesButton;
            dialogConfig.button1String = Properties.Resources.QuickScanAwarenessMessageNoButton;
            dialogConfig.helpTextString = Properties.Resources.QuickScanAwarenessHelpText;
            // Pressing the dialog's help link calls OnShowHelp, which opens the help page through
            // HelpDocProvider.
            CustomTaskDialog.HelpLinkPressedEvent += OnShowHelp;
            dialogConfig.acceptButton = ButtonEnum.Button2;
            dialogConfig.cancelButton = ButtonEnum.Button1;
            dialogConfig.parent = parent;
            return CustomTaskDialog.ShowCustomTaskDialogSync(dialogConfig);
        }

        public void OnWindowDisplayed()
        {
            if (!_model.GetQuickScanMessageShown())
            {
                if (ButtonEnum.Button2 ==  ShowQuickStartMessageCustomTaskDialog(_parentView))
                {
                    QuickScanLauncher quickScanLauncher = new QuickScanLauncher();
                    quickScanLauncher.LaunchQuickScanUtility();
                }
                // The flag is set whether the user accepted or declined, so declining also
                // suppresses the prompt on later calls.
                _model.SetQuickScanMessageShown(true);
            }
        }
    }  
}
