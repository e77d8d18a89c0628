using FileServerFrontEnd.View;
using FileServerFrontEnd.Schedule;
using System;
using System.Collections.Generic;

namespace FileServerFrontEnd.Presenter
{
    public class ScheduleTimeSlotEditor
    {
        private IScheduleTimeSlotEditor _view = null;

        /// <summary>
        /// Time slot being edited
        /// </summary>
        private IScheduleTimeSlot _timeSlot = null;

        /// <summary>
        /// Current repeat types available for view
        /// </summary>
        private List<RepeatType> _repeatTypes;

        /// <summary>
        /// Flag - dialog is about to change state - so ignore time change notifications
        /// </summary>
        private bool _ignoreTimeChangeNotifications = false;

        public delegate void TimeSlotChangeNotifier();
        public delegate void DateTimeEditNotifier(DateTime d);

        /// <summary>
        /// Notifier interface for time slot changes
        /// </summary>
        public TimeSlotChangeNotifier TimeSlotChangeNotification = null;
        public DateTimeEditNotifier StartTimeEditNotification = null;
        public DateTimeEditNotifier EndTimeEditNotification = null;

        public ScheduleTimeSlotEditor(IScheduleTimeSlotEditor view)
        {
            _timeSlot = null;
            _view = view;
        }

        /// <summary>
        /// Get time slot managed by this editor
        /// </summary>
        /// <returns>Time slot managed by this editor</returns>
        public IScheduleTimeSlot GetTimeSlot()
        {
            return _timeSlot;
        }

        /// <summary>
        /// Update the editor state based upon the current date/time values
        /// </summary>
        private void UpdateDialogState()
        {
            _view.Description = _timeSlot.UserDescription;

            _view.OKButtonState = _timeSlot.Valid;

            _view.RepeatControlState = _timeSlot.Valid;

            // Get the repeat types currently valid
            _repeatTypes = _timeSlot.ValidRepeatTypes;

            // Build string list of repeat types
            List<string> repeatTypesStr = new List<string>();
            foreach (RepeatType repeatType in _repeatTypes)
            {
                repeatTypesStr.Add(_timeSlot.NameForRepeatType(repeatType));
            }

            _view.RepeatTypes = repeatTypesStr;
            // IndexOf gives -1 when the current repeat type is not among the valid ones.
            int index = _repeatTypes.IndexOf(_timeSlot.RepeatType);
            _view.SelectedRepeatType = index;

            // Until the user sets a date the dialog stays in its initial state and times are not
            // pushed to the view.
            if (!_timeSlot.DateSetByUser)
            {
                _view.DialogInInitialState = true;
            }
            else
            {
                _view.DialogInInitialState = false;
                // All-day slots hide the time parts of start and end.
                _view.StartTimeVisible = !_timeSlot.AllDay;
                _view.EndTimeVisible = !_timeSlot.AllDay;
            }

            if (_timeSlot.DateSetByUser)
            {
                _view.SlotStart = _timeSlot.StartDateTime;
                _view.SlotEnd = _timeSlot.EndDateTime;
            }
        }

        /// <summary>
        /// Find selected repeat type from the index of the most recently valid repeat types
        /// </summary>
        /// <returns>Selected repeat type</returns>
        private RepeatType SelectedRepeatType()
        {
            // Find the repeat type from the selected index
            if (_view.SelectedRepeatType < _repeatTypes.Count)
            {
                return _repeatTypes[_view.SelectedRepeatType];
            }
            // if no repeat types are valid, this will happen - send the menu to the first
            // entry too
            _view.SelectedRepeatType = 0;
            return _repeatTypes[0];
        }

        enum ScheduleTimeSlotEditorOperation { NEW, EDIT};

        /// <summary>
        /// Show time slot editor dialog
        /// </summary>
        /// <param name="timeSlot">Time slot to edit</param>
        /// <param name="op">Operation - new/edit time slot</param>
        /// <returns>True - OK clicked, else false</returns>
        private bool ShowEditor(IScheduleTimeSlot timeSlot, ScheduleTimeSlotEditorOperation op)
        {
            if (op == ScheduleTimeSlotEditorOperation.NEW)
            {
                _view.OperationTitle = Properties.Resources.ScheduleAddTimeSlot;
            }
            else if (op == ScheduleTimeSlotEditorOperation.EDIT)
            {
                _view.OperationTitle = Properties.Resources.ScheduleEditTimeSlot;
            }
            if (_timeSlot.DateSetByUser)
            {
                _view.SlotStart = _timeSlot.StartDateTime;
                _view.SlotEnd = _timeSlot.EndDateTime;
            }
            _view.AllDay = _timeSlot.AllDay;

            // Cleared so stale types from a previous slot are never used; UpdateDialogState
            // rebuilds them.
            _repeatTypes = null;
            UpdateDialogState();

            return _view.ShowTimeSlotDialog();
        }

        /// <summary>
        /// Notify the profile has been edited
        /// </summary>
        private void NotifyProfileChanged()
        {
            if (null != TimeSlotChangeNotification)
            {
                TimeSlotChangeNotification();
            }
        }


        /// <summary>
        /// Handle start date/time change
        /// </summary>
        /// <param name="dateTime">New start date and time</param>
        public void OnStartDateTimeChange(DateTime dateTime)
        {
            if (!_ignoreTimeChangeNotifications)
            {
                _timeSlot.DateTimeBeingEdited = dateTime;
                _timeSlot.StartTimeEditingComplete();
                // A default DateTime back from the slot shows the stored start instead of the
                // edited value.
                _view.SlotStart = _timeSlot.DateTimeBeingEdited.Equals(new DateTime()) ? _timeSlot.StartDateTime : _timeSlot.DateTimeBeingEdited;
                // Setting the start may move the end, so the end is refreshed too.
                _view.SlotEnd = _timeSlot.EndDateTime;
                UpdateDialogState();
            }
        }


        /// <summary>
        /// Handle end date/time change
        /// </summary>
        /// <param name="dateTime">New end date and time</param>
        public void OnEndDateTimeChange(DateTime dateTime)
        {
            if (!_ignoreTimeChangeNotifications)
            {
                _timeSlot.DateTimeBeingEdited = dateTime;
                _timeSlot.EndTimeEditingComplete();
                _view.SlotEnd = _timeSlot.DateTimeBeingEdited.Equals(new DateTime()) ? _timeSlot.EndDateTime : _timeSlot.DateTimeBeingEdited;
                UpdateDialogState();
            }
        }

        /// <summary>
        /// Handle start time edit request
        /// </summary>
        public void OnEditStartTime()
        {
            if (null != StartTimeEditNotification)
            {
                DateTime currTime = _timeSlot.StartDateTime;
                if (_timeSlot.DateSetByUser == false)
                {
                    // An unset slot starts editing from today's midnight rather than its default
                    // start.
                    currTime = DateTime.Now.Date;
                }
                StartTimeEditNotification(currTime);
            }
        }

        /// <summary>
        /// Handle end time edit request
        /// </summary>
        public void OnEditEndTime()
        {
            if (null != EndTimeEditNotification)
            {
                EndTimeEditNotification(_timeSlot.EndDateTime);
            }
        }

        /// <summary>
        /// Handle repeat type change
        /// </summary>
        public void OnRepeatTypeChange()
        {
            _timeSlot.RepeatType = SelectedRepeatType();

            UpdateDialogState();
        }

        /// <summary>
        /// Handle all day flag change
        /// </summary>
        public void OnAllDayChange()
        {
            _timeSlot.AllDay = _view.AllDay;
            UpdateDialogState();
        }

        /// <summary>
        /// Handle new timeslot notification
        /// </summary>
        /// <param name="timeSlot">New time slot</param>
        /// <param name="profile">Current profile</param>
        public void OnCreateTimeSlot(IScheduleTimeSlot timeSlot, IScheduleProfile profile)
        {
            // The slot is edited in place; it is added to the profile only if OK is clicked.
            _timeSlot = timeSlot;

            if (ShowEditor(timeSlot, ScheduleTimeSlotEditorOperation.NEW))
            {
                profile.AddTimeSlot(_timeSlot);
                NotifyProfileChanged();
            }
        }

        /// <summary>
        /// Handle edit timeslot notification
        /// </summary>
        /// <param name="timeSlot">Time slot being edited</param>
        /// <param name="timeSlotIndex">Index of the time slot being edited</param>
        /// <param name="profile">Profile being edited</param>
        public void OnEditTimeSlot(IScheduleTimeSlot timeSlot, int timeSlotIndex, IScheduleProfile profile)
        {
            _timeSlot = timeSlot;

            if (ShowEditor(timeSlot, ScheduleTimeSlotEditorOperation.EDIT))
            {
                // Writes back by index, so the index must still match the slot's position in the
                // profile.
                profile.UpdateTimeSlot(timeSlotIndex, _timeSlot);
                NotifyProfileChanged();
            }
        }
    }
}
