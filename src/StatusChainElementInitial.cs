/*
 * Chain element for a service that is up but has no locations configured yet. It applies only when
 * the service is Running or Paused, and either the product is registered with the service paused
 * or the model is ready. It then hides the activity and reclaimed-space text, enables only adding
 * locations and shows the no-locations status text.
 */
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    class StatusChainElementInitial : StatusChainElement
    {
        protected override bool ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return status == ServiceControllerStatus.Running 
                || status == ServiceControllerStatus.Paused; // Fatal error may be set, for instance
        }

        protected override bool HandledStatusChange(IStatusChainHelper statusData)
        {
            if ((statusData.Registered && (ServiceControllerStatus.Paused == statusData.ServiceControllerStatus))
                || Model.RCStates.Ready == statusData.RCStatus)
            {
                // Once locations exist this element declines, leaving the status to later elements
                // in the chain.
                if (!statusData.LocationsAreSet)
                {
                    ResetStatusBarViewVisibility(statusData);

                    statusData.ShowRunningModeIndicatorIfNecessary();

                    statusData.StatusBarView.ActivityIndicatorVisible = false;
                    statusData.StatusBarView.ActivityTextVisible = false;
                    statusData.StatusBarView.ReclaimedTextVisible = false;

                    // Schedule editing follows ScheduleEditAvailabilityRule, so it is offered only
                    // when not running continuously. Two further options follow Registered.
                    statusData.StartStopButtonsView.ServiceRunningState =
                        new View.UIEnableState(
                            false, 
                            View.AddLocationsRule.ADD_LOCATIONS_ENABLED,
                            View.EditLocationsRule.EDIT_LOCATIONS_DISABLED,
                            View.EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                            ScheduleEditAvailabilityRule(statusData), 
                            false, 
                            Properties.Resources.StartButtonText,
                            statusData.Registered,
                            statusData.Registered,
                            false,
                            false);

                    statusData.StatusBarView.StatusText = Properties.Resources.StatusChangeNoLocations;
                    return true;
                }
            }

            return false;
        }
    }
}
