/*
 * Defines the contract a custom message box view offers, plus an enum naming its three button
 * slots. Callers pick a button by MessageBoxButton value to change its visibility, enabled state
 * or text. They also set the icon and text fields, show the box with or without waiting, and
 * register Presenter.CustomMessageBox delegates for button presses, closing and the help link.
 */
using System.Drawing;
using System.Windows.Forms;
using FileServerFrontEnd.Presenter;

namespace FileServerFrontEnd.View
{
    #region Custom MessageBox controls
    //
    // Define different types of message box buttons
    // The general layout is left, middle and right. 
    // Given the requirements for a specific message box, the layout should adjust accordingly.
    //
    public enum MessageBoxButton
    {
        BUTTON_RIGHT,
        BUTTON_MIDDLE,
        BUTTON_LEFT,
        /// <summary>
        /// BUTTON_NOT_SELECTED stands for no slot rather than a fourth button.
        /// </summary>
        BUTTON_NOT_SELECTED
    }

    public interface ICustomMessageBox
    {
        void AdjustLayout();
        void ButtonVisibility(MessageBoxButton button, bool visible);
        void ButtonEnabled(MessageBoxButton button, bool enabled);
        void ButtonText(MessageBoxButton button, string text);

        void SetIcon(Bitmap icon);
        void SetMessageTitle(string title);
        void SetMessageHeading(string heading);
        void SetMessageText(string text);
        void ChangeCursor(Cursor currentCursor);

        void ShowMessageBoxAndWait(Form parent);
        void ShowMessageBoxNoWait(Form parent);
        void CloseMessageBox();
        bool IsVisible();

        void RegisterLeftButtonPressedHandler(Presenter.CustomMessageBox.ButtonPressedNotification handler);
        void RegisterMiddleButtonPressedHandler(Presenter.CustomMessageBox.ButtonPressedNotification handler);
        void RegisterRightButtonPressedHandler(Presenter.CustomMessageBox.ButtonPressedNotification handler);
        void RegisterCustomMessageBoxClosedHandler(Presenter.CustomMessageBox.FormClosedNotification handler);
        void RegisterHelpLinkHandler(Presenter.CustomMessageBox.ButtonPressedNotification handler);

        /// <summary>
        /// Both help link members are write-only, so callers cannot read back the current
        /// visibility or text.
        /// </summary>
        bool HelpLinkVisible { set; }
        string HelpLinkText { set; }
    }
    #endregion
}
