/*
 * Shows a given URL through the view.
 */
using FileServerFrontEnd.Model;

namespace FileServerFrontEnd.View
{
    public interface IBrowseURL
    {
        void ShowURL(string url);
    }
}
