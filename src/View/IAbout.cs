/*
 * Shows the about view, and refreshes it with registration details, a home URL and a version.
 */
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public interface IAbout
    {
        void ShowAboutView(AboutDetails regData, string valmeriaHomeUrl, string version);

        void UpdateView(AboutDetails regData, string valmeriaHomeUrl, string version);
    }
}
