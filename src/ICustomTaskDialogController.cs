using System.Drawing;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Updates a task dialog shown modeless while it is open. The command button handler is
    /// called with the button pressed once the dialog has closed.
    /// </summary>
    public interface ICustomTaskDialogController
    {
        void UpdateButtonEnableState(CustomTaskDialog.ButtonEnum button, bool enabled);

        void UpdateTitleText(string text);

        void UpdateHeadingText(string text);

        void UpdateContentText(string text);

        void SetIcon(Image icon);

        /// <summary>
        /// Fits the dialog to its texts again after they have changed.
        /// </summary>
        void UpdateSizing();

        /// <summary>
        /// Centres the dialog on its parent, or on the screen when it has none.
        /// </summary>
        void MakeCentral();

        void SetCursor(Cursor cursor);

        void SetCommandButtonHandler(CustomTaskDialog.CommandButtonPressed handler);

        void RemoveCommandButtonHandler(CustomTaskDialog.CommandButtonPressed handler);
    }
}
