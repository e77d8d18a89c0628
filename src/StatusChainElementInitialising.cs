/*
 * Chain element that shows the no-service layout, with the running mode indicator hidden, while
 * Initialising is set. Through UseForInitialising it is tried even with a pipe error and in any
 * service state.
 */
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    class StatusChainElementInitialising : StatusChainElement
    {
        protected override bool ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return true;
        }

        protected override bool UseForInitialising(IStatusChainHelper statusData)
        {
            return statusData.Initialising;
        }

        protected override bool HandledStatusChange(IStatusChainHelper statusData)
        {
            if (!statusData.Initialising)
            {
                return false;
            }

            SetUIForNoService(statusData);
            // SetUIForNoService may have shown the running mode indicator, so it is hidden again
            // here.
            statusData.StatusBarView.RunningModeIndicatorVisible = false;
            
            return true;
        }
    }
}
