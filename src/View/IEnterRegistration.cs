/*
 * Registration entry dialog that the presenter shows, closes and updates with a warning and a URL.
 */
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public interface IEnterRegistration
    {
        void ShowEnterRegistrationView();
        void CloseDialog();
        void UpdateWarning(string msg, string url);
    }
}
