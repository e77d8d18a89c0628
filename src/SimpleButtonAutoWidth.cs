/*
 * A SimpleButton that can widen itself to fit its caption: AdjustWidth measures the text and only
 * ever grows the button, never shrinking it.
 */
using DevExpress.XtraEditors;
using System.Drawing;

namespace FileServerFrontEnd
{
    internal class SimpleButtonAutoWidth : SimpleButton
    {
        public void AdjustWidth()
        {
            int width = GetWidth();
            if (width > this.Width)
            {
                this.Width = width;
            }
        }

        private int GetWidth()
        {
            // Measured on the graphics of a scratch 10x10 bitmap, wrapping at 1000 pixels, plus 24
            // pixels of padding; a caption 80 pixels wide gives 104.
            int width = ViewInfo.PaintAppearance.CalcTextSize(
                Graphics.FromImage(new Bitmap(10, 10)),
                Text,
                1000).ToSize().Width + 24;
            return width;
        }
    }
}
