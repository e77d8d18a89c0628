using DevExpress.XtraEditors;

namespace FileServerFrontEnd.View
{
    // Interface between presenter (must be testable) and view.

    /// <summary>
    /// Interface between the controller in Time slot dialog and the drop down date time control
    /// </summary>
    public interface IScheduleTimeSlotDateTimeDropdown
    {
        /// <summary>
        /// Binds this dropdown to a DevExpress popup container editor supplied by the caller.
        /// </summary>
        void attachToPopupContainerEdit(PopupContainerEdit popupContainerEdit);
    }
}
