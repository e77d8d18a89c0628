/*
 * Base of a chain of responsibility that turns service and model status into status bar and
 * start/stop button states. Elements are linked with AddChainElement, and HandleStatusChange walks
 * the chain until a subclass's HandledStatusChange accepts the status. Each subclass decides which
 * service controller states it applies to and what UI it sets. Shared helpers give subclasses a
 * common status bar baseline, the reclaimed-space text and the no-service layout. Static helpers
 * compare upcoming schedule and anti-thrashing times with a given moment.
 */
using System;
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    abstract class StatusChainElement
    {
        private StatusChainElement _nextElement;

        protected abstract bool ValidServiceStateForThisStatusChange(ServiceControllerStatus status);
        /// <summary>
        /// Returning true means this element has set the UI for the status, which ends the walk
        /// along the chain.
        /// </summary>
        protected abstract bool HandledStatusChange(IStatusChainHelper statusData);

        private bool SingleLocationSelected(IStatusChainHelper statusData)
        {
            return statusData.NumLocationsSelected == 1;
        }

        /// <summary>
        /// This is the baseline that handlers start from before changing only what differs. Nearly
        /// everything is visible, the status separator and error button are hidden, the info icon
        /// is shown and any error button handler is removed.
        /// </summary>
        protected void ResetStatusBarViewVisibility(IStatusChainHelper statusData)
        {
            statusData.StatusBarView.InitialisationSensitiveMenusEnabled = true;
            statusData.StatusBarView.ActivityIndicatorVisible = true;
            statusData.StatusBarView.RunningModeIndicatorVisible = true;
            statusData.StatusBarView.ActivityTextVisible = true;
            statusData.StatusBarView.StatusInformationIconVisible = true;
            statusData.StatusBarView.StatusTextVisible = true;
            statusData.StatusBarView.StatusTextSeparatorVisible = false;
            statusData.StatusBarView.ReclaimedTextVisible = true;
            statusData.StatusBarView.ErrorButtonVisible = false;
            statusData.StatusBarView.ModeTextVisible = true;
            statusData.StatusBarView.StatusInformationIcon = Properties.ImageResources.info;
            statusData.StatusBarView.ErrorButtonHandler = null;
        }

        /// <summary>
        /// The registered text uses two sizes and the unregistered text only the first, so the list
        /// needs at least two entries when Registered is true and one otherwise.
        /// </summary>
        protected void UpdateReclaimedText(IStatusChainHelper statusData)
        {
            System.Collections.Generic.List<string> sizes = statusData.ReclaimedFilesizes;
            if (statusData.Registered)
            {
                statusData.StatusBarView.ReclaimedText = String.Format(
                    Properties.Resources.StatusChangeReclaimedTextActual, sizes[0], sizes[1]);
            }
            else
            {
                statusData.StatusBarView.ReclaimedText = String.Format(
                    Properties.Resources.StatusChangeReclaimedTextEstimated, sizes[0]);
            }
        }

        protected void SetUIForNoService(IStatusChainHelper statusData)
        {
            // This is read before the reset, which forces ActivityIndicatorVisible to true. A
            // hidden indicator here means the activity image still has to be assigned.
            bool firstTime = !statusData.StatusBarView.ActivityIndicatorVisible;

            ResetStatusBarViewVisibility(statusData);

            statusData.ShowRunningModeIndicatorIfNecessary();

            statusData.StatusBarView.InitialisationSensitiveMenusEnabled = false;

            if (firstTime)
            {
                statusData.StatusBarView.ActivityIndicator = Properties.ImageResources.activity;
                statusData.StatusBarView.ActivityIndicatorVisible = true;
            }

            statusData.StatusBarView.ActivityTextVisible = false;

            statusData.StatusBarView.ReclaimedTextVisible = false;

            statusData.StatusBarView.ModeTextVisible = false;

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
                            true,
                            false,
                            false);

            statusData.StatusBarView.StatusText = Properties.Resources.StatusChangeInitialising;
        }

        protected bool LocationsAreSelected(IStatusChainHelper statusData)
        {
            return statusData.NumLocationsSelected > 0;
        }

        protected bool ScheduleEditAvailabilityRule(IStatusChainHelper statusData)
        {
            return !statusData.ContinuousRunning;
        }

        /// <summary>
        /// Elements that return true are still tried while PipeError is set; the default keeps an
        /// element out of that case.
        /// </summary>
        protected virtual bool CanHandlePipeOrServiceError
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Lets an element be tried ahead of the normal checks, even while initialising; the
        /// default false leaves only the normal path.
        /// </summary>
        protected virtual bool UseForInitialising(IStatusChainHelper statusData)
        {
            return false;
        }

        /// <summary>
        /// Appends at the end of the chain by recursing along it, so elements are consulted in the
        /// order they were added.
        /// </summary>
        public void AddChainElement(StatusChainElement newEndOfChain)
        {
            if (_nextElement != null)
            {
                _nextElement.AddChainElement(newEndOfChain);
            }
            else
            {
                _nextElement = newEndOfChain;
            }
        }

        /// <summary>
        /// An element that claims the initialising case is tried first. Once initialisation is
        /// over, an element is tried only if there is no pipe error or it can handle one, and only
        /// for a service state it accepts. An element that declines passes the status to the next
        /// one, and false means no element handled it.
        /// </summary>
        public bool HandleStatusChange(IStatusChainHelper statusData)
        {
            if (UseForInitialising(statusData))
            {
                if (HandledStatusChange(statusData))
                {
                    return true;
                }
            }

            if (!statusData.Initialising)
            {
                if (!statusData.PipeError || CanHandlePipeOrServiceError)
                {
                    if (ValidServiceStateForThisStatusChange(statusData.ServiceControllerStatus))
                    {
                        if (HandledStatusChange(statusData))
                        {
                            return true;
                        }
                    }
                }
            }

            if (_nextElement != null)
            {
                return _nextElement.HandleStatusChange(statusData);
            }

            return false;
        }

        /// <summary>
        /// Compares calendar dates only, so the time of day is ignored. With now at 23:30 and the
        /// next slot at 00:15 the following day, this returns false and NextTimeSlotStartsTomorrow
        /// returns true. A null next start gives false.
        /// </summary>
        public static bool NextTimeSlotStartsToday(IStatusChainHelper statusData, DateTime now)
        {
            if (statusData.NextTimeSlotStartDateTime != null)
            {
                return now.Date.Equals(((DateTime)statusData.NextTimeSlotStartDateTime).Date);
            }
            return false;
        }

        public static bool NextTimeSlotStartsTomorrow(IStatusChainHelper statusData, DateTime now)
        {
            if (statusData.NextTimeSlotStartDateTime != null)
            {
                return now.AddDays(1).Date.Equals(((DateTime)statusData.NextTimeSlotStartDateTime).Date);
            }
            return false;
        }

        public static bool NextAntiThrashingEndsToday(IStatusChainHelper statusData, DateTime now)
        {
            if (statusData.NextAntiThrashingEndDateTime != null)
            {
                return now.Date.Equals(((DateTime)statusData.NextAntiThrashingEndDateTime).Date);
            }
            return false;
        }

        public static bool NextAntiThrashingEndsTomorrow(IStatusChainHelper statusData, DateTime now)
        {
            if (statusData.NextAntiThrashingEndDateTime != null)
            {
                return now.AddDays(1).Date.Equals(((DateTime)statusData.NextAntiThrashingEndDateTime).Date);
            }
            return false;
        }
    }
}
