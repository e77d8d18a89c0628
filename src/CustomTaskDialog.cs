using System;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    /// <summary>
    /// A message dialog with an icon, a title, a header, a content text, an optional help link and
    /// up to three buttons. Shown modal it returns the button pressed; shown modeless it returns
    /// a controller that updates it while it is open. One task dialog is open at a time as far as
    /// TaskDialogOpen and EnsureClosed are concerned: the last one shown.
    /// </summary>
    public static class CustomTaskDialog
    {
        /// <summary>
        /// BUTTON_1 and BUTTON_2 are other spellings of Button1 and Button2.
        /// </summary>
        public enum ButtonEnum
        {
            Button1,
            Button2,
            Button3,
            BUTTON_1 = Button1,
            BUTTON_2 = Button2
        }

        public delegate void CommandButtonPressed(ButtonEnum button);

        public delegate void HelpLinkPressedHandler();

        /// <summary>
        /// Raised when the help link of the open dialog is clicked. The dialog stays open.
        /// </summary>
        public static event HelpLinkPressedHandler HelpLinkPressedEvent;

        private static CustomTaskDialogForm _openDialog;

        public static bool TaskDialogOpen
        {
            get { return _openDialog != null; }
        }

        /// <summary>
        /// Blocks until the dialog closes. Closing it without a button (or by EnsureClosed) counts
        /// as the cancel button.
        /// </summary>
        public static ButtonEnum ShowCustomTaskDialogSync(CustomTaskDialogConfig config)
        {
            using (CustomTaskDialogForm dialog = new CustomTaskDialogForm(config, true))
            {
                _openDialog = dialog;
                try
                {
                    dialog.ShowDialog(config.parent);
                }
                finally
                {
                    if (_openDialog == dialog)
                    {
                        _openDialog = null;
                    }
                }
                return dialog.PressedButton;
            }
        }

        /// <summary>
        /// Returns at once; the dialog stays open until a button is pressed, it is closed, or
        /// EnsureClosed is called.
        /// </summary>
        public static ICustomTaskDialogController ShowCustomTaskDialogAsync(CustomTaskDialogConfig config)
        {
            CustomTaskDialogForm dialog = new CustomTaskDialogForm(config, false);
            _openDialog = dialog;
            dialog.FormClosed += delegate
            {
                if (_openDialog == dialog)
                {
                    _openDialog = null;
                }
                dialog.Dispose();
            };
            dialog.Show(config.parent);
            return dialog;
        }

        /// <summary>
        /// Closes the open task dialog, if any, without calling its command button handler.
        /// </summary>
        public static void EnsureClosed()
        {
            CustomTaskDialogForm dialog = _openDialog;
            if (dialog != null && !dialog.IsDisposed)
            {
                if (dialog.InvokeRequired)
                {
                    dialog.BeginInvoke(new MethodInvoker(dialog.CloseWithoutCommand));
                }
                else
                {
                    dialog.CloseWithoutCommand();
                }
            }
        }

        internal static void OnHelpLinkPressed()
        {
            if (HelpLinkPressedEvent != null)
            {
                HelpLinkPressedEvent();
            }
        }
    }
}
