/*
 * Shows a message over a read-only details box with the system error icon. Its single button only
 * closes the dialog and reads as OK for fatal errors or Continue otherwise.
 */
using System;
using DevExpress.XtraEditors;
using SharedCS;
using FileServerFrontEnd;

namespace QuickScanUtility
{
    public partial class ErrorDlg : NXForm
    {
        public ErrorDlg(string dlgMessage, string exceptionDetail, bool isFatalError, IResourceAccessor accessor) : base(accessor)
        {
            InitializeComponent();
            pictureEditErrorIcon.Image = System.Drawing.SystemIcons.Error.ToBitmap();
            
            labelControlError.Text = dlgMessage;
            buttonOK.Text = isFatalError ? accessor.ErrorDlgOkButtonText : accessor.ErrorDlgContinueButtonText;
            memoEditExceptionDetails.Text = exceptionDetail;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
