/*
 * Chain element for a registered service that is Running and waiting for its schedule while the
 * licence key has expired. It disables location editing and keeps the stop text on the start/stop
 * button. It swaps the info icon for a warning, hides the activity and reclaimed-space text and
 * shows the subscription-expired status text. The error button is given a text and a handler but
 * left hidden.
 */
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    class StatusChainElementLicenceExpired : StatusChainElement
    {
        protected override bool ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return status == ServiceControllerStatus.Running;
        }

        protected override bool HandledStatusChange(IStatusChainHelper statusData)
        {
            // Read once so that both checks below see the same value.
            Model.LicenceModelState lmStatus = statusData.LMStates;

            // All three conditions must hold. Any other combination, such as an expired key while
            // the service is not waiting for its schedule, goes to later elements.
            if (statusData.Registered
                && Model.RCStates.WaitSchedule == statusData.RCStatus
                && Model.LicenceModelState.KEY_EXPIRED == lmStatus)
            {
                ResetStatusBarViewVisibility(statusData);
                
                statusData.ShowRunningModeIndicatorIfNecessary();

                statusData.StatusBarView.StatusInformationIconVisible = true;
                
                // With the service Running, the button offers Stop while adding and editing
                // locations stays disabled.
                statusData.StartStopButtonsView.ServiceRunningState =
                    new View.UIEnableState(
                        false, 
                        View.AddLocationsRule.ADD_LOCATIONS_DISABLED,
                        View.EditLocationsRule.EDIT_LOCATIONS_DISABLED,
                        View.EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                        ScheduleEditAvailabilityRule(statusData), 
                        true,
                        Properties.Resources.StopButtonText,
                        false,
                        false,
                        false,
                        false);

                statusData.StatusBarView.ActivityTextVisible = false;
                statusData.StatusBarView.ActivityIndicatorVisible = false;
                statusData.StatusBarView.StatusInformationIcon = Properties.ImageResources.Warning;
                statusData.StatusBarView.ReclaimedTextVisible = false;

               if (Model.LicenceModelState.KEY_EXPIRED == lmStatus)
               {
                   statusData.StatusBarView.ErrorButtonText = Properties.Resources.FlexeraOutOfCredit;
                   statusData.StatusBarView.ErrorButtonHandler = new ErrorButtonHandler();
                   statusData.StatusBarView.ErrorButtonVisible = false;
                   statusData.StatusBarView.StatusText = Properties.Resources.StatusTextSubscriptionExpired;
                   statusData.StatusBarView.StatusTextSeparatorVisible = false;
                   statusData.StatusBarView.StatusTextVisible = true; 
               }
                
                return true;
            }

            return false;
        }

        private class ErrorButtonHandler : IStatusBarButtonClickHandler
        {
            void IStatusBarButtonClickHandler.ButtonClicked(MainDialog parent)
            {
            }
        };
    }
}
