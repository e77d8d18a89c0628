using FileServerFrontEnd.Schedule;
using System.Collections.Generic;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Interface between the controller in schedule dialog and the view
    /// </summary>
    public interface IScheduleProfileEditor
    {
        /// <summary>
        /// show the dialog
        /// </summary>
        /// <returns>true if the user made edit changes</returns>
        bool ShowScheduleDialog();

        /// <summary>
        /// Disabled selection change events in start edit.
        /// </summary>
        void StartTimeSlotUpdate();

        /// <summary>
        /// Enable selection change events in start edit.
        /// </summary>
        void EndTimeSlotUpdate();

        /// <summary>
        /// Wrap changes between StartTimeSlotUpdate and EndTimeSlotUpdate so that selection change
        /// events stay off during the update. NumSelectedTimeSlots can exceed one.
        /// </summary>
        int SelectedTimeSlot { get; set; }

        /// <summary>
        /// decide if the delete is enabled 
        /// </summary>
        bool AllowDeletion { set; }

        /// <summary>
        /// decide if the edit is enabled 
        /// </summary>
        bool AllowEditTimeSlot { set; }

        /// <summary>
        /// get the number of selections in the grid
        /// </summary>
        int NumSelectedTimeSlots { get; }

        /// <summary>
        /// data about the time slots 
        /// </summary>
        IList<ScheduleSlotTableRecord> TableData { set; }

        /// <summary>
        /// decide to enable OK
        /// </summary>
        bool EnableOK { set; }

        //schedule name
        string ScheduleProfileName { get; set; }
    }
}
