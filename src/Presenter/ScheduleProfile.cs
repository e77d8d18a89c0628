using System;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Schedule;
using System.Collections.Generic;
using SharedCS.Settings;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// Schedule profile presenter
    /// </summary>
    public class ScheduleProfile
    {
        private IScheduleProfileEditor _view = null;
        private ISchedule _modelSchedule = null;
        /// <summary>
        /// Set while the presenter writes to the view so selection events raised by those writes
        /// are ignored.
        /// </summary>
        private bool _suspendCallbacks = false;

        private IScheduleProfile _scheduleProfile = null;

        /// <summary>
        /// An empty Guid means no slot to reselect; it is reset after each table rebuild.
        /// </summary>
        private Guid _lastTimeSlotUpdated = new Guid();

        public delegate void TimeSlotEditorCreateNotification(IScheduleTimeSlot slot, IScheduleProfile profile);
        public delegate void TimeSlotEditorEditNotification(IScheduleTimeSlot slot, int timeSlotIndex, IScheduleProfile profile);

        /// <summary>
        /// Delegates to create/edit time slot
        /// </summary>
        public TimeSlotEditorCreateNotification CreateTimeSlot = null;
        public TimeSlotEditorEditNotification EditTimeSlot = null;

        public ScheduleProfile(IScheduleProfileEditor view, ISchedule model)
        {
            _view = view;
            _modelSchedule = model;
            _suspendCallbacks = false;
            _lastTimeSlotUpdated = new Guid();
        }

        /// <summary>
        /// Handle changes in schedule profile enables states using model values
        /// </summary>
        private void UpdateFieldEnableStatesFromModel()
        {
            _suspendCallbacks = true;

            // OK needs both a valid profile and a name not used by another profile.
            _view.EnableOK = _scheduleProfile.Valid && _modelSchedule.IsUniqueName(_scheduleProfile);
            _view.AllowDeletion = _scheduleProfile.TimeSlotCount > 0 && _view.NumSelectedTimeSlots > 0;
            // Editing needs exactly one selected slot; deletion needs at least one.
            _view.AllowEditTimeSlot = _scheduleProfile.TimeSlotCount > 0 && _view.NumSelectedTimeSlots == 1;
            _suspendCallbacks = false;
        }

        /// <summary>
        /// Update timeslot data shown in view table
        /// </summary>
        private void ResetTimeSlotNames()
        {
            if (null != _scheduleProfile)
            {
                _view.StartTimeSlotUpdate();
                int lastIndex = -1;
                List<ScheduleSlotTableRecord> tableData = new List<ScheduleSlotTableRecord>();
                for (int ii = 0; ii < _scheduleProfile.TimeSlotCount; ii++)
                {
                    IScheduleTimeSlot curTimeSlot = _scheduleProfile.GetTimeSlot(ii);

                    ScheduleSlotTableRecord rec = new ScheduleSlotTableRecord(curTimeSlot);

                    tableData.Add(rec);

                    if (_lastTimeSlotUpdated == curTimeSlot.UniqueId)
                    {
                        lastIndex = ii;
                    }
                }
                _view.TableData = tableData;

                // The slot last created or edited is reselected after rebuilding, e.g. a new slot
                // added at index 3 becomes selected.
                if (lastIndex != -1)
                {
                    _view.SelectedTimeSlot = lastIndex;
                }

                _lastTimeSlotUpdated = new Guid();
                _view.EndTimeSlotUpdate();
            }
        }


        /// <summary>
        /// Handle notification to edit a schedule
        /// </summary>
        /// <param name="profileName">Name of profile to edit (or empty to create a new profile)</param>
        /// <param name="makeProfileCurrent">Make this profile current</param>
        public void OnShowScheduleDialog(string profileName, bool makeProfileCurrent)
        {
            SetUpScheduleProfile(profileName);
            ResetTimeSlotNames();
            UpdateFieldEnableStatesFromModel();

            _view.ScheduleProfileName = profileName;

            // The profile is stored only when the dialog returns true; cancel discards in-memory
            // changes.
            if (_view.ShowScheduleDialog() == true)
            {
                _modelSchedule.UpdateOrAddProfile(_scheduleProfile, makeProfileCurrent);
            }
        }

        public void OnShowScheduleDialogSetCurrentProfile(string profileName)
        {
            bool changeCurrentProfile = true;
            OnShowScheduleDialog(profileName, changeCurrentProfile);
        }


        /// <summary>
        /// Set up a schedule profile
        /// </summary>
        /// <param name="profileName">Profile name to edit - empty string for new profile</param>
        public void SetUpScheduleProfile(string profileName)
        {
            _scheduleProfile = null;
            // An empty name or a name not found in the model both yield a new blank profile.
            if (profileName.Length > 0)
            {
                _scheduleProfile = _modelSchedule.GetScheduleProfile(profileName);
            }
            if (null == _scheduleProfile)
            {
                _scheduleProfile = new FileServerFrontEnd.Schedule.ScheduleProfile();
            }
        }

        /// <summary>
        /// Handle notification new schedule time slot to be created
        /// </summary>
        public void OnNewScheduleTimeSlot()
        {
            if (!_suspendCallbacks)
            {
                if (null != CreateTimeSlot)
                {
                    IScheduleTimeSlot newTimeSlot = new ScheduleTimeSlot();
                    // Recorded before the editor runs so the new slot is reselected when the table
                    // is rebuilt.
                    _lastTimeSlotUpdated = newTimeSlot.UniqueId;
                    CreateTimeSlot(newTimeSlot, _scheduleProfile);
                }
            }
        }

        /// <summary>
        /// Handle notification to delete a time slot
        /// </summary>
        public void OnDeleteScheduleTimeSlot()
        {
            if (!_suspendCallbacks && _view.NumSelectedTimeSlots != 0)
            {
                _lastTimeSlotUpdated = new Guid();
                // Only the single SelectedTimeSlot index is deleted, even if more are selected.
                _scheduleProfile.DeleteTimeSlot(_view.SelectedTimeSlot);
                ResetTimeSlotNames();
                UpdateFieldEnableStatesFromModel();
            }
        }

        /// <summary>
        /// Handle notification to edit a time slot
        /// </summary>
        public void OnEditScheduleTimeSlot()
        {
            if (!_suspendCallbacks && null != EditTimeSlot && _view.NumSelectedTimeSlots != 0)
            {
                IScheduleTimeSlot curTimeSlot = _scheduleProfile.GetTimeSlot(_view.SelectedTimeSlot);
                _lastTimeSlotUpdated = curTimeSlot.UniqueId;
                EditTimeSlot(curTimeSlot, _view.SelectedTimeSlot, _scheduleProfile);
            }
        }

        /// <summary>
        /// Handle notification the time slots have been updated
        /// </summary>
        public void OnTimeSlotsUpdated()
        {
            // Rebuild timeslot names
            ResetTimeSlotNames();

            UpdateFieldEnableStatesFromModel();
        }

        /// <summary>
        /// Handle schedule time slot change selection
        /// </summary>
        public void OnScheduleTimeSlotChoiceChanged()
        {
            if (!_suspendCallbacks)
            {
                UpdateFieldEnableStatesFromModel();
            }
        }

        /// <summary>
        /// Handle notification profile name has been changed
        /// </summary>
        public void OnScheduleNameChange()
        {
            // Renaming keeps the existing ID, so the profile is updated, not duplicated.
            _scheduleProfile.NameAndId = new ProfileNameIdPair(_view.ScheduleProfileName, _scheduleProfile.NameAndId.ID);
            UpdateFieldEnableStatesFromModel();
        }
    }
}
