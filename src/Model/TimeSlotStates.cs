namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// Values are implicit from 0 to 2, so TSS_RUNNING is the enum's default value.
    /// </summary>
    public enum TimeSlotStates
    {
        TSS_RUNNING,                    // TSS_RUNNING means target is in the service's time slot.
        TSS_WAIT_SCHEDULE,              // TSS_WAIT_SCHEDULE service set to TimeSlot, stop scanning, wait for next time slot time.
        TSS_WAIT_ANTI_THRASHING         // TSS_WAIT_ANTI_THRASHING means scanning stopped, waiting for antithrashing pause time to end.
    }
}
