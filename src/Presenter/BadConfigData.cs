/*
 * Shows a bad-configuration task dialog and, when the user accepts, resets the configuration and
 * waits for the service to report ready. OnShowBadConfigDataView skips the dialog while another
 * task dialog or a modal dialog of the main view is showing. Choosing Button2 runs Reset, and any
 * other result raises CloseMainDlg. Reset hooks OnStateNotification to the shared ServiceStatus,
 * then resets the configuration and pauses and continues the status model. That handler unhooks
 * itself and calls CustomTaskDialog.EnsureClosed on the first notification whose RCStatus is
 * Ready.
 */
using System;
using SharedCS;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    public class BadConfigData
    {
        public delegate void CloseMainDlgHandler();

        public event CloseMainDlgHandler CloseMainDlg;

        private readonly ServiceStatus _serviceStatus;
        private readonly Model.IServiceStatus _serviceStatusModel;
        private readonly IResetConfiguration _iResetConfig;
        private readonly IMain _iMainView;

        public BadConfigData(ServiceStatus serviceStatus,
                             IResetConfiguration iResetConfig,
                             Model.IServiceStatus serviceStatusModel,
                             IMain iMainView)
        {
            _serviceStatus = serviceStatus;
            _iResetConfig = iResetConfig;
            _serviceStatusModel = serviceStatusModel;
            _iMainView = iMainView;
        }

        public void OnShowHelp()
        {
            HelpDocProvider helpDocProvider = new HelpDocProvider();
            helpDocProvider.ShowHelp("error-bad-config");
        }

        public CustomTaskDialog.ButtonEnum ShowCustomTaskDialog(System.Windows.Forms.Form parent)
        {
            CustomTaskDialogConfig config = new CustomTaskDialogConfig();
            config.parent = parent;
            config.button1String = Properties.Resources.CloseBtnText;
            config.button2String = Properties.Resources.BadConfigReset;
            config.icon = SharedCS.Properties.Resources.alert;
            config.titleString = Properties.Resources.FSETitleString;
            config.contentString = Properties.Resources.BadConfigDataMsgBoxText;
            config.acceptButton = CustomTaskDialog.ButtonEnum.Button2;
            config.cancelButton = CustomTaskDialog.ButtonEnum.Button1;
            config.helpTextString = Properties.Resources.BadConfigurationHelpLinkText;
            // The handler is hooked to the static help-link event only while the blocking dialog
            // is up and is removed afterwards, so later task dialogs don't open the bad-config
            // help page.
            CustomTaskDialog.HelpLinkPressedEvent += OnShowHelp;

            CustomTaskDialog.ButtonEnum result = CustomTaskDialog.ShowCustomTaskDialogSync(config);

            CustomTaskDialog.HelpLinkPressedEvent -= OnShowHelp;
            return result;
        }

        public void OnShowBadConfigDataView()
        {
            if (!CustomTaskDialog.TaskDialogOpen && !_iMainView.IsShowingModalDialogs())
            {
                if (ShowCustomTaskDialog(_iMainView.Form).Equals(CustomTaskDialog.ButtonEnum.Button2))
                {
                    Reset();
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

        private void Reset()
        {
            // The handler is subscribed before the reset and model calls, so a state notification
            // raised by those calls still reaches OnStateNotification.
            _serviceStatus.StateNotifier += OnStateNotification;
            _iResetConfig.ResetConfiguration();
            _serviceStatusModel.Pause();
            _serviceStatusModel.ContinueIfPaused();
        }

        public void OnStateNotification()
        {
            // Notifications in any other state leave the handler attached, so it keeps waiting
            // until the service reports Ready.
            if (RCStates.Ready == _serviceStatus.RCStatus)
            {
                _serviceStatus.StateNotifier -= OnStateNotification;
                CustomTaskDialog.EnsureClosed();
            }
        }
    }
}
