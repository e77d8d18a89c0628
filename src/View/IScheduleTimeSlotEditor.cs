/*
 * Time slot editor dialog contract. The presenter pushes the title, slot start and end, repeat
 * type names, description and control states through set-only properties. Only AllDay and the
 * selected repeat type index can be read back, and showing the dialog returns a bool.
 */
using System;
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// interface between the time slot editor controller and the UI controls
    /// </summary>
    public interface IScheduleTimeSlotEditor
    {
        bool ShowTimeSlotDialog();

        string OperationTitle { set; }

        DateTime SlotStart { set; }

        DateTime SlotEnd { set; }

        bool AllDay { get; set; }

        List<string> RepeatTypes { set; }

        int SelectedRepeatType { get; set; }

        string Description { set; }

        bool OKButtonState { set; }

        bool RepeatControlState { set; }

        bool DialogInInitialState { set; }

        bool StartTimeVisible { set; }

        bool EndTimeVisible { set; }
    }
}
