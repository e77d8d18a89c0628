/*
 * Sets the front end's status bar text and visibility and its start/stop button state, with one
 * class for each combination of service controller status and optimizer state. Every class derives
 * from StatusChainElement and overrides ValidServiceStateForThisStatusChange, which says which
 * service statuses it accepts, and HandledStatusChange, which reads an IStatusChainHelper, writes
 * to its StatusBarView and StartStopButtonsView, and returns whether it took the change. Several
 * classes accept the same service status, Running or Paused, and are told apart by RCStatus,
 * TimeSlotState, LocationsAreSet and the licence state. For scheduled states the text is chosen as
 * today, tomorrow or a full date through the NextTimeSlot and NextAntiThrashing helpers.
 */
using System;
using System.Collections.Generic;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Properties;
using FileServerFrontEnd.View;
using System.ServiceProcess;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Covers a running service whose optimizer is Ready with locations set and which should be
    /// active now, because it is in continuous mode or the current time slot is running. It shows
    /// the not-running text and unlocks folder editing.
    /// </summary>
    class StatusChainElementInitialWithFolders : StatusChainElement
    {
        // The status 'Running' refers to the service not the optimizer's running status 'Optimizing'
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return (status == ServiceControllerStatus.Running);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            // During initialisation this element never claims a change, whatever the other state
            // is. The user-schedule element below has no such check.
            if (statusData.Initialising)
                return (false);

            // This condition is the complement of the one in
            // StatusChainElementInitialWithFoldersUserSchedule. For Ready with locations set, this
            // class takes the case where continuous mode is on or the slot is running, and that
            // class takes every other case.
            if ((RCStates.Ready == statusData.RCStatus) && statusData.LocationsAreSet &&
                ( statusData.ContinuousRunning || (statusData.TimeSlotState == TimeSlotStates.TSS_RUNNING) ) )
            {
                // Long stopwatch has been running unnecessarily, so resync here
                statusData.ResyncStopwatches();

                // Not-running message "▶ Live mode - click Start/Stop to start optimising.  Folder selection unlocked."
                ResetStatusBarViewVisibility(statusData);
                // Only the running mode indicator is offered here. Activity, activity text and
                // reclaimed text are hidden below because nothing is being optimized.
                statusData.ShowRunningModeIndicatorIfNecessary();

                statusData.StatusBarView.ActivityIndicatorVisible = false;
                statusData.StatusBarView.ActivityTextVisible = false;
                statusData.StatusBarView.ReclaimedTextVisible = false;

                // Editing locations is enabled only when the single selected location's path
                // exists. Editing subfolders additionally needs that location to be a root path
                // with subfolders. Registered is passed for two separate arguments, and the start
                // button text is used.
                statusData.StartStopButtonsView.ServiceRunningState = new UIEnableState(LocationsAreSelected(statusData),
                    AddLocationsRule.ADD_LOCATIONS_ENABLED_IF_ANY_ACTIVE,
                    statusData.SingleLocationSelectedPathExists ? EditLocationsRule.EDIT_LOCATIONS_ENABLED_IF_ANY_ACTIVE : EditLocationsRule.EDIT_LOCATIONS_DISABLED,
                    statusData.SingleLocationSelectedPathExists && statusData.SingleLocationSelectedIsRootPathWithSubfolders ? EditSubfolderRule.EDIT_SUBFOLDER_ENABLED_IF_ALL_ACTIVE
                                                                                                                            : EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                    ScheduleEditAvailabilityRule(statusData), !statusData.AllRootLocationsInactive, Resources.StartButtonText,
                    statusData.Registered, statusData.Registered, statusData.InactiveRootLocationsSelected, statusData.ActiveRootLocationsSelected);

                // Only the wording changes with registration; both texts come from resources with
                // no format arguments.
                if (statusData.Registered)
                    statusData.StatusBarView.StatusText = Resources.StatusChangeFoldersSetNotRunningRegistered;
                else
                    statusData.StatusBarView.StatusText = Resources.StatusChangeFoldersSetNotRunningEval;
                    
                return (true);
            }

            return (false);
        }
    }
    #region Add Current time to statusbar
    /// <summary>
    /// Covers Ready with locations set when neither continuous mode nor the current time slot is
    /// running. It reports when the next time slot starts.
    /// </summary>
    class StatusChainElementInitialWithFoldersUserSchedule : StatusChainElement
    {
        // The status 'Running' refers to the service not the optimizer's running status 'Optimizing'
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return (status == ServiceControllerStatus.Running);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            // Unlike the class above, this class does not check Initialising, so it can take the
            // change while the helper is still initialising.
            if ((RCStates.Ready == statusData.RCStatus) && statusData.LocationsAreSet &&
                !statusData.ContinuousRunning && (statusData.TimeSlotState != TimeSlotStates.TSS_RUNNING))
            {
                // Not-running message "▶ Live mode - click Start/Stop to start optimising.  Folder selection unlocked."
                ResetStatusBarViewVisibility(statusData);
                // The visibility and button setup match the class above. Only the status text
                // differs, because it names the next slot.
                statusData.ShowRunningModeIndicatorIfNecessary();

                statusData.StatusBarView.ActivityIndicatorVisible = false;
                statusData.StatusBarView.ActivityTextVisible = false;
                statusData.StatusBarView.ReclaimedTextVisible = false;

                statusData.StartStopButtonsView.ServiceRunningState = new UIEnableState(LocationsAreSelected(statusData),
                    AddLocationsRule.ADD_LOCATIONS_ENABLED_IF_ANY_ACTIVE,
                    statusData.SingleLocationSelectedPathExists ? EditLocationsRule.EDIT_LOCATIONS_ENABLED_IF_ANY_ACTIVE : EditLocationsRule.EDIT_LOCATIONS_DISABLED,
                    statusData.SingleLocationSelectedPathExists && statusData.SingleLocationSelectedIsRootPathWithSubfolders ? EditSubfolderRule.EDIT_SUBFOLDER_ENABLED_IF_ALL_ACTIVE
                                                                                                                            : EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                    ScheduleEditAvailabilityRule(statusData), !statusData.AllRootLocationsInactive, Resources.StartButtonText,
                    statusData.Registered, statusData.Registered, statusData.InactiveRootLocationsSelected, statusData.ActiveRootLocationsSelected);

                // Unregistered installs get the analysing texts and registered ones get the
                // optimizing texts. Each uses the same three-way today, tomorrow or full-date
                // choice.
                if (!statusData.Registered)
                {
                    // Today is tested before tomorrow, and only if both fail is the date plus time
                    // format used. Example: a slot starting later today takes the first branch and
                    // shows only NextTimeSlotStartTime.
                    if (NextTimeSlotStartsToday(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStartAnalysingToday, statusData.NextTimeSlotStartTime);
                    else if (NextTimeSlotStartsTomorrow(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStartAnalysingTomorrow, statusData.NextTimeSlotStartTime);
                    else
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeFoldersAndScheduleNotRunningEval, statusData.NextTimeSlotStartDate, statusData.NextTimeSlotStartTime);
                }
                else
                {
                    if (NextTimeSlotStartsToday(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format( Resources.StatusChangeStartOptimizingToday, statusData.NextTimeSlotStartTime);
                    else if (NextTimeSlotStartsTomorrow(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format( Resources.StatusChangeStartOptimizingTomorrow, statusData.NextTimeSlotStartTime);
                    else
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeFoldersAndScheduleNotRunningRegistered, statusData.NextTimeSlotStartDate, statusData.NextTimeSlotStartTime);
                }

                return (true);
            }

            return (false);
        }
    }    
    #endregion
    /// <summary>
    /// Covers a running service whose optimizer reports Optimizing. It starts the stopwatches and
    /// shows progress, file counts and running times.
    /// </summary>
    class StatusChainElementOptimizing : StatusChainElement
    {
        // The status 'Running' refers to the service not the optimizer's running status 'Optimizing'
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return (status == ServiceControllerStatus.Running);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            if (RCStates.Optimizing == statusData.RCStatus)
            {
                // Starts the stopwatches whose values TotalRunningTimes reports below.
                statusData.StartStopwatches();

                // Optimising message "⦿ Live mode - optimising now, 3 min 14 sec left"
                ResetStatusBarViewVisibility(statusData);
                // The information icon is hidden while optimizing, unlike the pausing state, which
                // leaves it as ResetStatusBarViewVisibility set it.
                statusData.StatusBarView.StatusInformationIconVisible = false;
                statusData.ShowActivityIndicatorIfNecessary();
                statusData.ShowRunningModeIndicatorIfNecessary();

                // Locations cannot be selected or edited during a run. The sixth argument is true
                // here, and the button shows the stop text.
                statusData.StartStopButtonsView.ServiceRunningState = new UIEnableState(false, AddLocationsRule.ADD_LOCATIONS_DISABLED,
                    EditLocationsRule.EDIT_LOCATIONS_DISABLED, EditSubfolderRule.EDIT_SUBFOLDER_DISABLED, 
                    ScheduleEditAvailabilityRule(statusData), true, Resources.StopButtonText, false, true, false, false);

                // Requires at least two entries; elements 0 and 1 fill the status text after the
                // running mode. Fewer entries would throw when indexed.
                List<String> fileCounts = statusData.FileCounts;
                String runningMode = statusData.RunningMode;

                // For matching square brackets [].
                statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeOptimizing, runningMode, fileCounts[0], fileCounts[1]);

                // Requires at least one entry, and two when registered.
                List<String> totalRunningTimes = statusData.TotalRunningTimes;

                // Registered installs show both running times through StatusChangeTimeText, while
                // unregistered ones show only the first string as is.
                if (statusData.Registered)
                    statusData.StatusBarView.ActivityText = String.Format(Resources.StatusChangeTimeText, totalRunningTimes[0], totalRunningTimes[1]);
                else
                    statusData.StatusBarView.ActivityText = totalRunningTimes[0];

                // Reclaimed text is refreshed on each handled optimizing change.
                UpdateReclaimedText(statusData);

                return (true);
            }

            return (false);
        }
    }

    /// <summary>
    /// Applies to the PausePending and Paused states. From the point of view of the user, the
    ///  service has been asked to stop and should do so as soon as possible. Currently, if an
    ///  external service pauses the optimizer in the middle of an optimization run, there will
    ///  be some delay between the activation of this UI state transition and the time the 
    ///  service reaches PausePending state. This is addressed in the service by using this
    ///  state (in the code) immediately when the OPause command is received instead of the
    ///  PausePending state.
    /// </summary>
    class StatusChainElementPausing : StatusChainElement
    {
        // The status 'Running' refers to the service not the optimizer's running status 'Optimizing'
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            // Accepts both PausePending and Paused. StatusChainElementStoppedByUser also accepts
            // Paused, but it needs RCStatus Ready or WaitSchedule, while this class needs
            // Optimizing, so the two never both match.
            return (status == ServiceControllerStatus.PausePending || status == ServiceControllerStatus.Paused);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            // The optimizer still reports Optimizing while it pauses, so this class keeps the
            // progress indicators but does not start the stopwatches.
            if (RCStates.Optimizing == statusData.RCStatus)
            {
                // Optimising message "⦿ Live mode - optimising now, 3 min 14 sec left"
                ResetStatusBarViewVisibility(statusData);
                // The information icon is not hidden here, unlike in StatusChainElementOptimizing.
                statusData.ShowActivityIndicatorIfNecessary();
                statusData.ShowRunningModeIndicatorIfNecessary();

                // Matches the optimizing setup except that the sixth argument is false.
                statusData.StartStopButtonsView.ServiceRunningState = new UIEnableState(false, AddLocationsRule.ADD_LOCATIONS_DISABLED,
                    EditLocationsRule.EDIT_LOCATIONS_DISABLED, EditSubfolderRule.EDIT_SUBFOLDER_DISABLED, 
                    ScheduleEditAvailabilityRule(statusData), false, Resources.StopButtonText, false, true, false, false);

                // Pausing message "…  millions of files in foldersplease wait until last move is complete (5 mins left)"
                // .For matching square brackets [].
                String runningMode = statusData.RunningMode;
                // A fixed resource string with no format arguments.
                statusData.StatusBarView.StatusText = Resources.StatusChangePausing;

                // Total running time of the service.
                List<String> totalRunningTimes = statusData.TotalRunningTimes;

                // Same running time rule as in StatusChainElementOptimizing: two values when
                // registered, one otherwise.
                if (statusData.Registered)
                    statusData.StatusBarView.ActivityText = String.Format(Resources.StatusChangeTimeText, totalRunningTimes[0], totalRunningTimes[1]);
                else
                    statusData.StatusBarView.ActivityText = totalRunningTimes[0];

                // Reclaimed text keeps updating while the service pauses.
                UpdateReclaimedText(statusData);

                return (true);
            }

            return (false);
        }
    }

    /// <summary>
    /// Triggered when the service stops, which can happen either by the user stopping it, or
    ///  if something goes wrong inside it.
    /// </summary>
    class StatusChainElementServiceStopped : StatusChainElement
    {
        /// <summary>
        /// Returns true, which sets this class apart from the others here, since none of them
        /// override this property.
        /// </summary>
        protected override Boolean CanHandlePipeOrServiceError
        {
            get { return true; }
        }

        /// <summary>
        /// Accepts only Stopped.
        /// </summary>
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return status == ServiceControllerStatus.Stopped;
        }

        /// <summary>
        /// Has no optimizer state check, so any Stopped status that reaches it is handled, and it
        /// always returns true.
        /// </summary>
        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            // Not-running no-service message "Service stopped: please restart."
            // Configure UI for no service configuration.
            statusData.PauseStopwatches();
            // The stopwatches are paused before the UI is switched to its no-service layout.
            SetUIForNoService(statusData);
            // Cleared explicitly after SetUIForNoService, because no running mode applies without
            // a service.
            statusData.StatusBarView.RunningModeIndicatorVisible = false;

            // Required to prevent a great deal of flicker.
            statusData.PauseStatusLoop = true;

            // Make sure this always happens regardless of what the state of the service was when 
            //  monitoring started.
            statusData.ShowServiceStoppedMessage();

            // Reached unconditionally. ShowServiceStoppedMessage is called on every handled
            // Stopped status.
            return (true);
        }
    }

    /// <summary>
    /// Triggered when the service has been paused by the user via setting
    ///  the service state to 'paused', or setting the service state to
    ///  stopped when Registered = 'false'.
    /// </summary>
    class StatusChainElementStoppedByUser : StatusChainElement
    {
        // The status 'Running' refers to the service not the optimizer's running status 'Optimizing'
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            // Accepts only Paused, which this class shares with StatusChainElementPausing.
            return (status == ServiceControllerStatus.Paused);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            // WaitSchedule is accepted along with Ready, so a pause during a scheduled wait lands
            // here.
            if ((RCStates.Ready == statusData.RCStatus) || (RCStates.WaitSchedule == statusData.RCStatus))
            {
                // Pausing the stopwatches here keeps the time a paused service spends from being
                // counted.
                statusData.PauseStopwatches();

                // Not-running, continous or idle message "▶ Live mode - click Start/Stop to start optimising.  Folder selection unlocked."
                ResetStatusBarViewVisibility(statusData);
                // Activity, activity text and reclaimed text are all hidden because nothing runs
                // while paused.
                statusData.ShowRunningModeIndicatorIfNecessary();
                statusData.StatusBarView.ActivityTextVisible = false;
                statusData.StatusBarView.ActivityIndicatorVisible = false;
                statusData.StatusBarView.ReclaimedTextVisible = false;

                // Every selection and edit rule also requires Registered, so an unregistered
                // install gets locked location controls and the variant that marks adding as
                // disabled for not being registered. The button shows the resume text.
                statusData.StartStopButtonsView.ServiceRunningState = new UIEnableState(statusData.Registered && LocationsAreSelected(statusData),
                    statusData.Registered ? AddLocationsRule.ADD_LOCATIONS_ENABLED_IF_ANY_ACTIVE : AddLocationsRule.ADD_LOCATIONS_DISABLED_NOT_REGISTERED,
                    (statusData.Registered && statusData.SingleLocationSelectedPathExists) ? EditLocationsRule.EDIT_LOCATIONS_ENABLED_IF_ANY_ACTIVE : EditLocationsRule.EDIT_LOCATIONS_DISABLED,
                    (statusData.Registered && statusData.SingleLocationSelectedPathExists &&
                        statusData.SingleLocationSelectedIsRootPathWithSubfolders) ? EditSubfolderRule.EDIT_SUBFOLDER_ENABLED_IF_ALL_ACTIVE
                                                                                   : EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                    ScheduleEditAvailabilityRule(statusData), true, Resources.ResumeButtonText, false, true, false, false);

                // When registered, the text depends on TimeSlotState. If the state is not RUNNING,
                // WAIT_SCHEDULE or WAIT_ANTI_THRASHING, no branch assigns the text and the
                // previous status text stays.
                if (statusData.Registered)
                {
                    // When the slot is already running, resuming would start work now, so no time
                    // is shown.
                    if (TimeSlotStates.TSS_RUNNING == statusData.TimeSlotState)
                    {
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStoppedByUserResumeNowRegistered);
                    }
                    else if (TimeSlotStates.TSS_WAIT_SCHEDULE == statusData.TimeSlotState)
                    {
                        if (NextTimeSlotStartsToday(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeResumeOptimizingToday, statusData.NextTimeSlotStartTime);
                        else if (NextTimeSlotStartsTomorrow(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeResumeOptimizingTomorrow, statusData.NextTimeSlotStartTime);
                        else
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStoppedByUserResumeLaterRegistered, statusData.NextTimeSlotStartDate, statusData.NextTimeSlotStartTime);
                    }
                    else if (TimeSlotStates.TSS_WAIT_ANTI_THRASHING == statusData.TimeSlotState)
                    {
                        // The anti-thrashing branch uses the wait's end date and time in place of
                        // the next slot start, with the same today, tomorrow or full-date choice.
                        if (NextAntiThrashingEndsToday(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeResumeOptimizingToday, statusData.NextAntiThrashingEndTime);
                        else if (NextAntiThrashingEndsTomorrow(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeResumeOptimizingTomorrow, statusData.NextAntiThrashingEndTime);
                        else
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStoppedByUserResumeLaterRegistered, statusData.NextAntiThrashingEndDate, statusData.NextAntiThrashingEndTime);
                    }
                }
                else
                {
                    // Unregistered installs have no anti-thrashing branch. Any state other than
                    // RUNNING falls to the next time slot start, even during an anti-thrashing
                    // wait.
                    if (TimeSlotStates.TSS_RUNNING == statusData.TimeSlotState)
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStoppedByUserResumeNowEval);
                    else if (NextTimeSlotStartsToday(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeResumeAnalysingToday, statusData.NextTimeSlotStartTime);
                    else if (NextTimeSlotStartsTomorrow(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeResumeAnalysingTomorrow, statusData.NextTimeSlotStartTime); 
                    else
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeStoppedByUserResumeLaterEval, statusData.NextTimeSlotStartDate, statusData.NextTimeSlotStartTime);
                }

                return (true);
            }

            return (false);
        }
    }

    /// <summary>
    /// Covers a running service whose optimizer is waiting for its schedule, and only while the
    /// licence is up to date or its key has not expired.
    /// </summary>
    class StatusChainElementWaitSchedule : StatusChainElement
    {
        // The status 'Running' refers to the service not the optimizer's running status 'Optimizing'
        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            return (status == ServiceControllerStatus.Running);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            // Read once so that both licence comparisons use the same value.
            LicenceModelState licenceModelState = statusData.LMStates;

            // Any other licence state returns false even in WaitSchedule, so a different element
            // or none takes that case.
            if ((RCStates.WaitSchedule == statusData.RCStatus) &&
                ((licenceModelState == LicenceModelState.UP_TO_DATE) || (LicenceModelState.KEY_NOT_EXPIRED == licenceModelState)))
            {
                // Optimising message 'WaitSchedule '
                statusData.PauseStopwatches();
                statusData.ResyncStopwatches();
                ResetStatusBarViewVisibility(statusData);
                statusData.ShowRunningModeIndicatorIfNecessary();

                // The information icon is hidden before the paused indicator is offered.
                statusData.StatusBarView.StatusInformationIconVisible = false;
                statusData.ShowPausedIndicatorIfNecessary();

                // Indexed below at 0 when unregistered and at 0 and 1 when registered.
                List<String> totalRunningTimes = statusData.TotalRunningTimes;

                // Locations are locked as in the optimizing state, but the stop button stays
                // enabled so the user can end the wait.
                statusData.StartStopButtonsView.ServiceRunningState = new UIEnableState(false, AddLocationsRule.ADD_LOCATIONS_DISABLED,
                    EditLocationsRule.EDIT_LOCATIONS_DISABLED, EditSubfolderRule.EDIT_SUBFOLDER_DISABLED,
                    ScheduleEditAvailabilityRule(statusData), true, Resources.StopButtonText, false, true, false, false);

                // Reclaimed text is hidden because nothing is reclaimed while waiting.
                statusData.StatusBarView.ReclaimedTextVisible = false;

                // As in the stopped-by-user case, registered installs branch on TimeSlotState, and
                // any state other than the two tested leaves the status text unchanged. Only the
                // activity text is set in that case.
                if (statusData.Registered)
                {
                    statusData.StatusBarView.ActivityText = String.Format(Resources.StatusChangeTimeText, totalRunningTimes[0], totalRunningTimes[1]);

                    if (TimeSlotStates.TSS_WAIT_SCHEDULE == statusData.TimeSlotState)
                    {
                        if (NextTimeSlotStartsToday(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleTodayRegistered, statusData.NextTimeSlotStartTime);
                        else if (NextTimeSlotStartsTomorrow(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleTomorrowRegistered, statusData.NextTimeSlotStartTime);
                        else
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleRegistered, statusData.NextTimeSlotStartDate, statusData.NextTimeSlotStartTime);
                    }
                    else if (TimeSlotStates.TSS_WAIT_ANTI_THRASHING == statusData.TimeSlotState)
                    {
                        // Uses the anti-thrashing end in place of the next slot start, with
                        // resource strings specific to anti-thrashing.
                        if (NextAntiThrashingEndsToday(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleTodayAntiThrashing, statusData.NextAntiThrashingEndTime);
                        else if (NextAntiThrashingEndsTomorrow(statusData, DateTime.Now))
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleTomorrowAntiThrashing, statusData.NextAntiThrashingEndTime);
                        else
                            statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleRegisteredAntiThrashing, statusData.NextAntiThrashingEndDate, statusData.NextAntiThrashingEndTime);
                    }
                }
                else
                {
                    // Unregistered installs show a single running time and always describe the
                    // next time slot, whatever TimeSlotState is.
                    statusData.StatusBarView.ActivityText = totalRunningTimes[0];

                    if (NextTimeSlotStartsToday(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleTodayEval, statusData.NextTimeSlotStartTime);
                    else if (NextTimeSlotStartsTomorrow(statusData, DateTime.Now))
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleTomorrowEval, statusData.NextTimeSlotStartTime);
                    else
                        statusData.StatusBarView.StatusText = String.Format(Resources.StatusChangeWaitScheduleEval, statusData.NextTimeSlotStartDate, statusData.NextTimeSlotStartTime);
                }

                return (true);
            }

            return (false);
        }
    }

    /// <summary>
    /// Accepts every service status but only refreshes the evaluation or optimise mode label, and
    /// never claims the change.
    /// </summary>
    class StatusChainRoot : StatusChainElement
    {
        /// <summary>
        /// Picks the mode text and tooltip pair from Registered, evaluation when unregistered and
        /// optimise when registered, and sets both together.
        /// </summary>
        private void UpdateMode(IStatusChainHelper statusData)
        {
            if (!statusData.Registered)
            {
                statusData.StatusBarView.ModeText = Resources.StatusChangeModeEvaluationText;
                statusData.StatusBarView.ModeTip = Resources.StatusChangeModeEvaluationTip;
            }
            else
            {
                statusData.StatusBarView.ModeText = Resources.StatusChangeModeOptimiseText;
                statusData.StatusBarView.ModeTip = Resources.StatusChangeModeOptimiseTip;
            }
        }

        protected override Boolean ValidServiceStateForThisStatusChange(ServiceControllerStatus status)
        {
            // Returns true for every ServiceControllerStatus, so the mode label is refreshed
            // whatever state the service is in.
            return (true);
        }

        protected override Boolean HandledStatusChange(IStatusChainHelper statusData)
        {
            UpdateMode(statusData);

            // Always returns false after updating the mode, so this element never counts as having
            // handled the status change.
            return (false);
        }
    }
}
