using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace FileServerFrontEnd
{
    /// <summary>
    /// The parts of a task dialog that CustomTaskDialogFormFormatter sizes: the text controls,
    /// the buttons, and the layout items that hold them.
    /// </summary>
    public interface ICustomTaskDialogForm
    {
        LabelControl HeaderTextControl { get; }
        LayoutControlItem HeaderLayoutControl { get; }
        LabelControl ContentTextControl { get; }
        LayoutControlItem ContentLayoutControl { get; }
        LabelControl HelpLinkTextControl { get; }
        LayoutControlItem HelpLinkLayoutControl { get; }
        SimpleButton Button1Control { get; }
        SimpleButton Button2Control { get; }
        SimpleButton Button3Control { get; }
        EmptySpaceItem Button2Spacer { get; }
        EmptySpaceItem Button3Spacer { get; }
        LayoutControlItem IconLayoutControl { get; }
        LayoutControlGroup DialogLayoutControlGroup { get; }
        Size ClientSize { get; set; }
        Point Location { get; set; }
    }
}
