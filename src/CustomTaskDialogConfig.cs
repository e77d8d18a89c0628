using System.Drawing;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    /// <summary>
    /// What a custom task dialog shows. An empty or null string hides its part (help link,
    /// buttons 2 and 3); a null parent centres the dialog on the screen.
    /// </summary>
    public class CustomTaskDialogConfig
    {
        public Form parent;
        public Image icon;
        public string titleString;
        public string headerString;
        public string contentString;
        public string helpTextString;
        public string button1String;
        public string button2String;
        public string button3String;

        /// <summary>
        /// Enter presses the accept button; Esc and closing the window press the cancel button.
        /// </summary>
        public CustomTaskDialog.ButtonEnum acceptButton;
        public CustomTaskDialog.ButtonEnum cancelButton;
    }
}
