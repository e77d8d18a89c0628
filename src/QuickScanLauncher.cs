/*
 * Starts QuickScanUtility.exe from the running executable's folder as a separate process, then
 * returns at once without waiting for it or checking its result.
 */
using QuickScanUtility;
using DevExpress.XtraEditors;
using FileServerFrontEnd.Model;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace FileServerFrontEnd
{
    public class QuickScanLauncher
    {
        public void LaunchQuickScanUtility()
        {
            Process process = new Process();
            process.StartInfo.FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\QuickScanUtility.exe";
            process.Start();
        }

    }
}
