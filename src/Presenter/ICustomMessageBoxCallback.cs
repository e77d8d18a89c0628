/*
 * Declares three callbacks, one for each message box button slot.
 */
namespace FileServerFrontEnd.Presenter
{
    interface ICustomMessageBoxCallback
    {
        void LeftButtonPressed();
        void MiddleButtonPressed();
        void RightButtonPressed();
    }
}
