/*
 * Chain element that takes over the whole UI when the model reports a fatal error, in any service
 * controller state. It hides the activity, mode and status indicators and disables every
 * start/stop option. It shows an error button that opens the "error-fatal" help topic, then
 * launches a view chosen by the model's configuration error.
 */
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    class StatusChainElementFatalError : StatusChainElement
    {
        /// <summary>
        /// A fatal error is shown whatever the service is doing, so no service state is excluded.
        /// </summary>
        protected override bool ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return true;
        }

        protected override bool HandledStatusChange(IStatusChainHelper statusData)
        {
            // Any other status is passed on to later elements in the chain.
            if (Model.RCStates.FatalError == statusData.RCStatus)
            {
                ResetStatusBarViewVisibility(statusData);
                
                statusData.StatusBarView.ActivityIndicatorVisible = false;
                statusData.StatusBarView.RunningModeIndicatorVisible = false;
                statusData.StatusBarView.StatusInformationIconVisible = false;

                statusData.StatusBarView.ActivityTextVisible = false;
                statusData.StatusBarView.StatusTextVisible = false;
                statusData.StatusBarView.ErrorButtonVisible = true;

                statusData.StartStopButtonsView.ServiceRunningState =
                    new View.UIEnableState(
                        false, 
                        View.AddLocationsRule.ADD_LOCATIONS_DISABLED,
                        View.EditLocationsRule.EDIT_LOCATIONS_DISABLED,
                        View.EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                        false, 
                        false,
                        Properties.Resources.StartButtonText,
                        false,
                        false,
                        false,
                        false);

                statusData.StatusBarView.ErrorButtonText = Properties.Resources.StatusChangeFatalError;
                // A new handler is set on each fatal status change, and
                // ResetStatusBarViewVisibility clears it once a later element takes over.
                statusData.StatusBarView.ErrorButtonHandler = new ErrorButtonHandler();

                UpdateReclaimedText(statusData);

                // A bad configuration and an access-denied error each get their own view, and
                // every other configuration error value falls back to the general fatal error
                // view.
                if (Model.ConfigError.BadConfiguration == statusData.RCConfigError)
                {
                    statusData.LaunchBadConfigDataView();
                }
                else if (Model.ConfigError.AccessDenied == statusData.RCConfigError)
                {
                    statusData.LaunchAccessDeniedDataView();
                }
                else
                {
                    statusData.LaunchFatalErrorView();
                }

                return true;
            }

            return false;
        }

        private class ErrorButtonHandler : IStatusBarButtonClickHandler
        {
            public void ButtonClicked(MainDialog parent)
            {
                parent.ShowHelp("error-fatal");
            }
        };
    }
}
