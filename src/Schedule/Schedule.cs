using System.Collections.Generic;
using SharedCS.Settings;

namespace FileServerFrontEnd.Schedule
{
    /// <summary>
    /// Values are implicit from 0, so inserting a member renumbers every member after it.
    /// </summary>
    public enum RepeatType
    {
        RepeatOnEveryWeekday,
        RepeatOnEveryWeekendDay,
        RepeatOnEveryDay,
        RepeatOnEveryNamedDay,
        RepeatOnNthNamedDayInMonth,
        RepeatOnNthDayInMonth,
        RepeatOnLastDayInMonth
    }

    /// <summary>
    /// Time slots are reached by index, bounded by TimeSlotCount, and GetTimeSlot may return null.
    /// AddTimeSlot and UpdateTimeSlot expect a slot that has already been validated.
    /// </summary>
    public interface IScheduleProfile : IBaseProfile
    {
        /// <summary>
        /// the count of the available timeslots
        /// </summary>
        int TimeSlotCount { get; }

        /// <summary>
        /// is the profile valid ?
        /// </summary>
        bool Valid { get; }

        /// <summary>
        /// get the timeslot based on its index
        /// </summary>
        /// <param name="timeSlotIndex">the index of the time slot</param>
        /// <returns>the object or null</returns>
        IScheduleTimeSlot GetTimeSlot(int timeSlotIndex);

        /// <summary>
        /// add a timeslot to the profile, the time slot must be validated before calling this method
        /// </summary>
        /// <param name="slot">a time slot</param>
        void AddTimeSlot(IScheduleTimeSlot slot);

        /// <summary>
        /// remove a time slot
        /// </summary>
        /// <param name="timeSlotIndex">the index of the time slot to delete</param>
        void DeleteTimeSlot(int timeSlotIndex);

        /// <summary>
        /// update the timeslot, the time slot must be validated before calling this method
        /// </summary>
        /// <param name="timeSlotIndex">the index of the time slot to update</param>
        /// <param name="slot">the time slot data</param>
        void UpdateTimeSlot(int timeSlotIndex, IScheduleTimeSlot slot);

        /// <summary>
        /// Returns this profile's serialisable form; ISchedule.GetPersistencyObject covers the
        /// whole model.
        /// </summary>
        PersistScheduleProfile GetPersistencyObject();
    }

    /// <summary>
    /// A slot has a UniqueId as well as its index position in a profile. Call
    /// StartTimeEditingComplete or EndTimeEditingComplete once UI editing of that time finishes.
    /// ValidRepeatTypes is documented as never null.
    /// </summary>
    public interface IScheduleTimeSlot
    {
        /// <summary>
        /// is a description of what will be set in the repeat control between "Daily" and "Monthly" categories only
        /// </summary>
        string UserDescription { get; }

        /// <summary>
        /// the start date and time of the day 
        /// </summary>
        System.DateTime StartDateTime { get; set; }

        /// <summary>
        /// set or get the end date and time
        /// </summary>
        System.DateTime EndDateTime { get; set; }

        /// <summary>
        /// set or get the 'being edited' date and time
        /// </summary>
        System.DateTime DateTimeBeingEdited { get; set; }

        /// <summary>
        /// set or get the 'all day selected' state
        /// </summary>
        bool AllDay { get; set; }

        /// <summary>
        /// get or set the repeat type
        /// </summary>
        RepeatType RepeatType { get; set; } 

        /// <summary>
        /// test to see if the end time should be overrided
        /// </summary>
        bool OverrideEndTime { get; }

        /// <summary>
        /// get all valid values for a repeat type
        /// </summary>
        /// <returns>the list of valid values, never null</returns>
        List<RepeatType> ValidRepeatTypes { get; }

        /// <summary>
        /// name for repeat type
        /// </summary>
        /// <returns></returns>
        string NameForRepeatType(RepeatType repeatType);

        /// <summary>
        /// is the timeslot valid ?
        /// </summary>
        bool Valid { get; }

        /// <summary>
        /// has the user selected the date rather than having date set for the day they selected for them ?
        /// </summary>
        bool DateSetByUser { get; }

        /// <summary>
        /// In the Model, give this TimeSlot a unique ID (used for selecting in the ViewModel).
        /// </summary>
        System.Guid UniqueId { get; }

        /// <summary>
        /// Returns this slot's serialisable form, used when its profile is persisted.
        /// </summary>
        PersistScheduleTimeSlot GetPersistencyObject();

        /// <summary>
        /// Call when we have finished interacting with the UI for editing the start time.
        /// </summary>
        void StartTimeEditingComplete();

        /// <summary>
        /// Call when we have finished interacting with the UI for editing the end time.
        /// </summary>
        void EndTimeEditingComplete();
    }
}
