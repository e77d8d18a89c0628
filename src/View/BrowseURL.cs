using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd.View
{
    class BrowseURL : IBrowseURL
    {
        public void ShowURL(string url)
        {
            // Stays null on success, so the message box appears only after a caught failure.
            string errorMessage = null; //Not using localized message as we don't know the state of the resource file

            try
            {
                // Process.Start with a URL hands it to the shell, which opens the default handler
                // for that scheme. Elsewhere than Windows the desktop's opener, xdg-open, does that.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    Process.Start(url);
                }
                else
                {
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
                }
            }
            catch (Win32Exception caughtEx)
            {
                /* I notice that this only fails with an error code on XP as whilst I have no working browser installed, e.g.
                 * the application failed, at the command prompt you get a dialog and you can only cancel. the process has no
                 * exit code. Further testing with Microsoft's suggested path to IE, or a trial of this app by a suitably excited
                 * five year old who can work out how to enable Firefox will reveal whether it's a general or XP-specific thing.*/
                if (caughtEx.ErrorCode == -2147467259) //the exception thrown here is often a 'No such interface' Error - but we wish to differentiate between this and other failures
                {
                    errorMessage = Resources.BrowserNeedsToBeInstalled; //we know the exception code from observing the results above
                }
                else
                {
                    // Any other Win32 error code gets the generic launch-failure message.
                    errorMessage = Resources.ProblemLaunchingBrowser;
                }
            }
            catch (Exception) //catch our more general cases
            {
                errorMessage = Resources.ProblemLaunchingBrowser;
            }
            
            if (errorMessage != null) //if an exception at some point resulted in us setting this message, display it to the user
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage);
            }

        }
    }
}
