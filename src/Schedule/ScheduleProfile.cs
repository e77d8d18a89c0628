using System;
using System.Collections.Generic;
using SharedCS.Settings;

namespace FileServerFrontEnd.Schedule
{
    /// <summary>
    /// Profile of a schedule. Contains some time slots that repeat according to their settings.
    /// </summary>
    public class ScheduleProfile : BaseProfile, IScheduleProfile
    {
        /// <summary>
        /// Slots are owned by this profile. Reads hand out copies, but AddTimeSlot stores the
        /// instance it is given.
        /// </summary>
        List<IScheduleTimeSlot> _timeSlots;

        #region Constructors

        public ScheduleProfile() : base ("")
        {
            _timeSlots = new List<IScheduleTimeSlot>();
        }

        public ScheduleProfile(PersistScheduleProfile persist) : base(new ProfileNameIdPair(persist.Name, new UniqueProfileID(persist.ID)))
        {
            _timeSlots = new List<IScheduleTimeSlot>();

            // A persisted profile with no TimeSlots loads as an empty profile, which Valid then
            // reports as invalid.
            if (persist.TimeSlots != null)
            {
                foreach (PersistScheduleTimeSlot slot in persist.TimeSlots)
                {
                    _timeSlots.Add(new ScheduleTimeSlot(slot));
                }
            }
        }

        /// <summary>
        /// Creates a copy of another schedule.
        /// </summary>
        /// <param name="other"> Schedule to create a copy of. </param>
        public ScheduleProfile(IScheduleProfile other) : base(other.NameAndId)
        {
            _timeSlots = new List<IScheduleTimeSlot>();

            // GetTimeSlot already returns copies, so the new profile shares no slot objects with
            // other.
            for (int i = 0; i < other.TimeSlotCount; ++i)
            {
                _timeSlots.Add(new ScheduleTimeSlot(other.GetTimeSlot(i)));
            }
        }
        #endregion

        #region IBaseProfile Implementation
        public PersistScheduleProfile GetPersistencyObject()
        {
            PersistScheduleProfile persist = new PersistScheduleProfile();

            persist.Name = this._nameIdPair.Name;
            persist.ID = this._nameIdPair.ID.ToString();

            List<PersistScheduleTimeSlot> slots = new List<PersistScheduleTimeSlot>();
            foreach (IScheduleTimeSlot slot in _timeSlots)
            {
                slots.Add(slot.GetPersistencyObject());
            }

            persist.TimeSlots = slots;

            return persist;
        }
        #endregion

        #region IScheduleProfile Implementation
        public int TimeSlotCount { get { return _timeSlots.Count; } }

        /// <summary>
        /// Requires at least one slot and a valid name and id. The individual slots are not checked
        /// here.
        /// </summary>
        public bool Valid { get { return (_timeSlots.Count > 0) && _nameIdPair.IsValidProfile(); } }

        /// <summary>
        /// Get the time slot at the provided time slot index.
        /// </summary>
        /// <param name="timeSlotIndex"> Index of the time slot in this schedule profile. </param>
        /// <returns> The time slot. Null if index is invalid. </returns>
        public IScheduleTimeSlot GetTimeSlot(int timeSlotIndex)
        {
            if (timeSlotIndex >= 0 && timeSlotIndex < _timeSlots.Count)
            {
                // Returns a copy, so changes to the result never reach this profile. Write them
                // back with UpdateTimeSlot.
                return new ScheduleTimeSlot(_timeSlots[timeSlotIndex]);
            }

            return null;
        }

        /// <summary>
        /// Add a time slot to this profile.
        /// </summary>
        /// <param name="slot"> Schedule time slot. </param>
        public void AddTimeSlot(IScheduleTimeSlot slot)
        {
            _timeSlots.Add(slot);
        }

        /// <summary>
        /// Delete the given time slot from this profile.
        /// </summary>
        /// <param name="timeSlotIndex"> Index of the time slot in this schedule profile. </param>
        public void DeleteTimeSlot(int timeSlotIndex)
        {
            // Out-of-range indexes are ignored silently, here and in UpdateTimeSlot.
            if (timeSlotIndex >= 0 && timeSlotIndex < _timeSlots.Count)
            {
                _timeSlots.RemoveAt(timeSlotIndex);
            }
        }

        /// <summary>
        /// Update a time slot in this profile.
        /// </summary>
        /// <param name="timeSlotIndex"> Index of the time slot in this schedule profile. </param>
        /// <param name="slot"> Slot to match index to. </param>
        public void UpdateTimeSlot(int timeSlotIndex, IScheduleTimeSlot slot)
        {
            if (timeSlotIndex >= 0 && timeSlotIndex < _timeSlots.Count)
            {
                // Only the four timing fields are copied, so the stored slot keeps its own
                // UniqueId and OverrideEndTime.
                _timeSlots[timeSlotIndex].StartDateTime = slot.StartDateTime;
                _timeSlots[timeSlotIndex].EndDateTime = slot.EndDateTime;
                _timeSlots[timeSlotIndex].RepeatType = slot.RepeatType;
                _timeSlots[timeSlotIndex].AllDay = slot.AllDay;
            }
        }
        #endregion
    }
}
