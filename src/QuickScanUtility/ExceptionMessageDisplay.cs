/*
 * Builds the message and details for ErrorDlg from resource text and shows it modally. The fatal
 * variant moves the error text into the details box, while the non-fatal one places it between the
 * prefix and suffix.
 */
using System.Windows.Forms;
using QuickScanUtility;

namespace QuickScanUtility
{
    class ExceptionMessageDisplay
    {
        public static void LogAndShowFatalExceptionMessage(string errorText, string exceptionDetails, SharedCS.IResourceAccessor resourceAccessor)
        {
            // Blocks until the user closes the dialog, since ShowDialog is modal.
            string dlgMessage = resourceAccessor.FatalErrorMessagePrefix + "\n\n" + resourceAccessor.FatalErrorMessageSuffix;
            exceptionDetails = errorText + "\n" + exceptionDetails;
            bool isFatalError = true;
            var exceptionMsgPopup = new ErrorDlg(dlgMessage, exceptionDetails, isFatalError, resourceAccessor);
            exceptionMsgPopup.ShowDialog();
        }

        public static void LogAndShowNonFatalExceptionMessage(string errorText, string exceptionDetails, SharedCS.IResourceAccessor resourceAccessor)
        {
            string dlgMessage = resourceAccessor.NonFatalErrorMessagePrefix + "\n\n" +
                                errorText + "\n\n" + resourceAccessor.NonFatalErrorMessageSuffix;
            bool isFatalError = false;
            var exceptionMsgPopup = new ErrorDlg(dlgMessage, exceptionDetails, isFatalError, resourceAccessor);
            exceptionMsgPopup.ShowDialog();
        }
    }
}
