// Stands in for the DevExpress WinForms controls: the rich text editor (DevExpress.XtraRichEdit),
// written from the console's calls. It is a RichTextBox that shows RTF, read-only if asked.
using System.Windows.Forms;

namespace DevExpress.XtraRichEdit
{
    /// <summary>How the document is laid out: Simple is one flowing page, as a RichTextBox shows it.</summary>
    public enum RichEditViewType { Simple }

    /// <summary>A rich text editor holding an RTF document.</summary>
    public class RichEditControl : RichTextBox
    {
        bool showCaretInReadOnly = true;

        public RichEditViewType ActiveViewType { get; set; }

        /// <summary>The document as RTF.</summary>
        public string RtfText
        {
            get => Rtf;
            set => Rtf = value;
        }

        /// <summary>False keeps a read-only control from taking the focus, so no caret shows in it.</summary>
        public bool ShowCaretInReadOnly
        {
            get => showCaretInReadOnly;
            set { showCaretInReadOnly = value; UpdateFocusable(); }
        }

        protected override void OnReadOnlyChanged(System.EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            UpdateFocusable();
        }

        void UpdateFocusable()
        {
            bool focusable = !ReadOnly || showCaretInReadOnly;
            SetStyle(ControlStyles.Selectable, focusable);
            TabStop = focusable;
        }
    }
}
