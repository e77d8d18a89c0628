using FileServerFrontEnd.Model;
using FileServerFrontEnd.Utilities;

namespace FileServerFrontEnd.View
{
    public interface IBrowseURL
    {
        void ShowURL(string url);
    }
}
