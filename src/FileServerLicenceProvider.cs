/*
 * Gives the licence dialog its title and the RTF licence file name: the Japanese file for "ja",
 * and the default file for every other language id, including null.
 */
using SharedCS.LicenceDialog;

namespace FileServerFrontEnd
{
    class FileServerLicenceProvider : LicenceProviderBase
    {
        protected override string LicenceForLanguage(string langId)
        {
            string licence = "20120712 File Server Software License and Evaluation Agreement Combined Automated.rtf";
            if ("ja" == langId) {
                licence = "20120712 File Server Software License and Evaluation Agreement Combined Automated_ja.rtf";
            }
            return licence;
        }

        public override string DialogTitle
        {
            get { return Properties.Resources.FileServerLicenceDialogTitle; }
        }
    }
}
