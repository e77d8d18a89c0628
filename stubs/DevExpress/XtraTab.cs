// Stands in for the DevExpress WinForms controls: the tab control (DevExpress.XtraTab), written
// from the console's calls. It is a TabControl whose pages can be disabled or hidden.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>A tab control; a disabled page can't be selected, a hidden page has no tab.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage lastPage;

        public XtraTabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set => SelectedTab = value;
        }

        public int SelectedTabPageIndex
        {
            get => SelectedIndex;
            set => SelectedIndex = value;
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (e.TabPage is XtraTabPage page && !page.PageEnabled) e.Cancel = true;
            base.OnSelecting(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(lastPage, page));
            lastPage = page;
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
        bool pageEnabled = true, pageVisible = true;
        XtraTabControl hiddenFrom;
        int hiddenIndex;

        public XtraTabPage()
        {
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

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

        public bool PageVisible
        {
            get => pageVisible;
            set
            {
                if (pageVisible == value) return;
                pageVisible = value;
                if (!value && Parent is XtraTabControl tc)
                {
                    hiddenFrom = tc;
                    hiddenIndex = tc.TabPages.IndexOf(this);
                    tc.TabPages.Remove(this);
                }
                else if (value && hiddenFrom != null)
                {
                    hiddenFrom.TabPages.Insert(Math.Min(hiddenIndex, hiddenFrom.TabPages.Count), this);
                    hiddenFrom = null;
                }
            }
        }
    }
}
