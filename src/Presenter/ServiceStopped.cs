/*
 * Tells the user the service has stopped and offers a choice to restart or exit. Choosing restart
 * reconnects the service status model from the UI and then raises BackendReconnectedHandler. Any
 * other result raises CloseMainDlg. Either event is skipped when it has no subscribers.
 */
using System.Windows.Forms;
using SharedCS;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.Presenter
{
    public class ServiceStopped
    {
        //Model
        private IServiceStatus _serviceStatus;

        public delegate void CloseMainDlgHandler();
        public delegate void BackendReconnectedHandlerDelegate();
        public event CloseMainDlgHandler CloseMainDlg;
        public event BackendReconnectedHandlerDelegate BackendReconnectedHandler;

        public ServiceStopped(IServiceStatus serviceStatus)
        {
            _serviceStatus = serviceStatus;
        }

        public CustomTaskDialog.ButtonEnum ShowCustomTaskDialog(Form parent)
        {
            // Restart is button 1 and the accept button. Exit is button 2 and the cancel button,
            // so a cancel result takes the exit path below.
            return CustomTaskDialog.ShowCustomTaskDialogSync(new CustomTaskDialogConfig
            {
                parent = parent,
                button1String = Resources.ServiceStoppedMessageRestartButtonText,
                button2String = Resources.ServiceStoppedMessageExitButtonText,
                icon = SharedCS.Properties.Resources.alert,
                titleString = Resources.ServiceStoppedMessageTitle,
                headerString = Resources.ServiceStoppedMessageTitle,
                contentString = Resources.ServiceStoppedMessageText,
                acceptButton = CustomTaskDialog.ButtonEnum.BUTTON_1,
                cancelButton = CustomTaskDialog.ButtonEnum.BUTTON_2,
            });
        }

        /// <summary>
        /// This method observes events from its observable, a model's notification that the service has been stopped.
        /// It causes a view to appear in response to the observable because this is a presenter.
        /// </summary>
        public void OnShowServiceStoppedMessage()
        {
            // Unlike the other warnings here, this dialog has a null parent and no check for an
            // already open task dialog.
            CustomTaskDialog.ButtonEnum result = ShowCustomTaskDialog(null);

            if (result.Equals(CustomTaskDialog.ButtonEnum.BUTTON_1))
            {
                _serviceStatus.ReconnectFromUI();
                // Reconnection is requested before observers are notified, so they run after
                // ReconnectFromUI has returned.
                if (BackendReconnectedHandler != null)
                {
                    BackendReconnectedHandler();
                }
            }
            else if (CloseMainDlg != null)
            {
                CloseMainDlg();
            }
        }
    }
}
