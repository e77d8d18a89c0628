// Stands in for the DevExpress WinForms controls: types shared between parts of this library, kept
// here until their owners move them into their own files (written from the console's calls).

// Needed by the tree list (XtraTreeList*.cs): the find panel behaviour and a cell's paint info.
namespace DevExpress.XtraEditors
{
    /// <summary>What the find panel does with matching rows: Search highlights them.</summary>
    public enum FindPanelBehavior { Default, Search }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Paint information of an editor cell: the appearance its text is drawn with.</summary>
    public class BaseEditViewInfo
    {
        public DevExpress.Utils.AppearanceObject PaintAppearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
