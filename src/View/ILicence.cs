using FileServerFrontEnd.Model;
using FileServerFrontEnd.Utilities;

namespace FileServerFrontEnd.View
{
    /// <summary>
    /// Displays the licence text, in RTF as given by the model.
    /// </summary>
    public interface ILicence
    {
        void ShowLicenceView(string licenceText);
    }
}
