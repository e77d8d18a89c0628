namespace FileServerFrontEnd.Schedule
{
    /// <summary>
    /// Class which provides extra information for a data record in the schedule slot table.
    /// </summary>
    public class ScheduleSlotTableRecord
    {
        IScheduleTimeSlot _timeSlot;

        public ScheduleSlotTableRecord(IScheduleTimeSlot timeSlot)
        {
            _timeSlot = timeSlot;
        }

        /// <summary>
        /// Rebuilt on every read from the shared slot, so the table shows the slot's current state.
        /// </summary>
        public string TimeSlotDescription { get { return _timeSlot.UserDescription; } }
    }
}
