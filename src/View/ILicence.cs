/*
 * Shows the licence view with the given licence text.
 */
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public interface ILicence
    {
        void ShowLicenceView(string licenceText);
    }
}
