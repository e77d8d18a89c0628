using System;
using System.IO;
using System.Threading;

namespace SharedCS.LicenceDialog
{
    /// <summary>
    /// Supplies the licence agreement shown by LicenceDialogMVP: a subclass names the RTF file for
    /// a UI language and the dialog's title; the file is read from the program's folder.
    /// </summary>
    public abstract class LicenceProviderBase : FileServerFrontEnd.Model.ILicence
    {
        /// <summary>
        /// The licence file name for a two-letter ISO 639-1 language id, such as "en".
        /// </summary>
        protected abstract string LicenceForLanguage(string langId);

        public abstract string DialogTitle { get; }

        /// <summary>
        /// The licence for the current UI language. A file that cannot be read gives an RTF text
        /// naming it, so the text is never empty.
        /// </summary>
        public string LicenceRTFText
        {
            get
            {
                string langId = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                string fileName = LicenceForLanguage(langId);
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
                try
                {
                    return File.ReadAllText(path);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    return @"{\rtf1\ansi " + fileName.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}") + @"\par}";
                }
            }
        }
    }
}
