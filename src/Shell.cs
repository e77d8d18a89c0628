using System.Diagnostics;
using System.IO;

namespace FileServerFrontEnd
{
    /// <summary>
    /// Opens things in the desktop's file manager.
    /// </summary>
    static class Shell
    {
        /// <summary>
        /// Opens the folder that holds the item. This platform's file managers take no item to
        /// select, so the folder is opened as it is.
        /// </summary>
        public static void OpenFolderAndSelectItem(string path)
        {
            Process.Start(new ProcessStartInfo(Path.GetDirectoryName(path)) { UseShellExecute = true });
        }
    }
}
