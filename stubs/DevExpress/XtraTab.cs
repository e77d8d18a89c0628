// Stands in for the DevExpress WinForms controls: the tab control (DevExpress.XtraTab), written
// from the console's calls. It is a TabControl whose pages can be disabled.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    /// <summary>A tab control; a disabled page can't be selected and its tab is greyed.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (e.TabPage is XtraTabPage page && !page.PageEnabled) e.Cancel = true;
            base.OnSelecting(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var page = TabPages[e.Index];
            bool enabled = !(page is XtraTabPage x) || x.PageEnabled;
            e.DrawBackground();
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds, enabled ? SystemColors.ControlText : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A page of an XtraTabControl.</summary>
    public class XtraTabPage : TabPage
    {
        bool pageEnabled = true;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        public bool PageEnabled
        {
            get => pageEnabled;
            set
            {
                pageEnabled = value;
                foreach (Control c in Controls) c.Enabled = value;
                if (!value && Parent is XtraTabControl tc && tc.SelectedTab == this)
                {
                    var next = tc.TabPages.Cast<TabPage>().FirstOrDefault(p => !(p is XtraTabPage x) || x.PageEnabled);
                    if (next != null) tc.SelectedTab = next;
                }
                Parent?.Invalidate();
            }
        }
    }
}
