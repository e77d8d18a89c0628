/*
 * Sizes a task-dialog form to fit its texts. UpdateLayout measures the header, help link and up to
 * three button captions at their natural one-line widths, and takes the widest row or a 300 pixel
 * floor as the dialog width. It wraps an over-wide header to keep the dialog within 448 pixels,
 * then measures the content text's wrapped height at that width. Finally it resizes the client
 * area, recentres the form when it grows, and pins the header and button sizes. Every measurement
 * reads the controls' current Text and Font, so these must be set before UpdateLayout is called.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace FileServerFrontEnd
{
    class CustomTaskDialogFormFormatter
    {
        /// <summary>
        /// A button with a caption gets its text width plus BUTTON_PADDING on each side, never less
        /// than this: a 40 pixel caption gives 10+40+10 = 60, raised to 75, while an 80 pixel
        /// caption gives 100.
        /// </summary>
        private readonly int MIN_BUTTON_WIDTH = 75;
        /// <summary>
        /// Floor for the row width, before contentPadding is added for the icon column and group
        /// padding.
        /// </summary>
        private readonly int MIN_DIALOG_WIDTH = 300;
        /// <summary>
        /// Cap on the whole client width including contentPadding, enforced only when the header is
        /// the widest row; wide buttons or a wide help link can still exceed it.
        /// </summary>
        private readonly int MAX_DIALOG_WIDTH = 448;
        private readonly int BUTTON_PADDING = 10;

        /// <summary>
        /// Returns the height the label's whole text takes when word-wrapped to widthConstraint. It
        /// uses GDI+ MeasureCharacterRanges over one range covering every character, inside a box
        /// of unbounded height, so no line is left out. Trailing spaces are measured and nothing is
        /// clipped. The label's margins are not included; callers add them. The float height is
        /// rounded up, so 37.2 becomes 38 and the text never gets less room than measured.
        /// </summary>
        private int textBlockHeightWithoutMargins(int widthConstraint,
            Graphics graphics, LabelControl label)
        {
            {
                StringFormat format = new StringFormat(StringFormat.GenericTypographic);
                System.Drawing.RectangleF boundsF =
                    new System.Drawing.RectangleF(0, 0, widthConstraint, int.MaxValue);
                CharacterRange[] range = new CharacterRange[] { new CharacterRange(0, label.Text.Length) };
                Region[] region = new Region[1];

                format.SetMeasurableCharacterRanges(range);
                format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces |
                                     StringFormatFlags.NoClip;
                region = graphics.MeasureCharacterRanges(label.Text, label.Font, boundsF, format);
                RectangleF bounds = region[0].GetBounds(graphics);

                return (int)Math.Ceiling(bounds.Height);

            }
           
        }

        // Sets sensible sizing based on the width of the text in each control
        // as we can't set AutoSize properly in the designer because of the
        // containing LayoutControls
        public void UpdateLayout(ICustomTaskDialogForm form)
        {
            // One Graphics per control, so each text is measured against the surface it is drawn
            // on; the using blocks dispose all of them when layout ends.
            using (Graphics headerGraphics =form.HeaderTextControl.CreateGraphics())
            using (Graphics contentGraphics = form.ContentTextControl.CreateGraphics())
            using (Graphics button1Graphics = form.Button1Control.CreateGraphics())
            using (Graphics button2Graphics = form.Button2Control.CreateGraphics())
            using (Graphics button3Graphics = form.Button3Control.CreateGraphics())
            using (Graphics helpLinkGraphics = form.HelpLinkTextControl.CreateGraphics())
            {
                // Set before any measuring, so the header's wrapped height, later measured on this
                // same Graphics, uses anti-aliased text metrics.
                headerGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                
                // With an unbounded box WordBreak has no width to wrap against, so each measured
                // width is the text's natural one-line width, explicit line breaks aside; these
                // widths decide the dialog width below.
                Size maxSize = new Size(int.MaxValue, int.MaxValue);
                TextFormatFlags flags =
                    TextFormatFlags.ExternalLeading |
                    TextFormatFlags.NoClipping |
                    TextFormatFlags.WordBreak |
                    TextFormatFlags.PreserveGraphicsClipping |
                    TextFormatFlags.LeftAndRightPadding;
                Size headerTextSize =
                    TextRenderer.MeasureText(
                        headerGraphics,
                        form.HeaderTextControl.Text,
                        form.HeaderTextControl.Font,
                        maxSize, // as wide/high as feasible
                        flags);
                Size helpLinkTextSize =
                    TextRenderer.MeasureText(
                        helpLinkGraphics, // use the link's graphics as opposed to dialog window graphics for more consistent results
                        form.HelpLinkTextControl.Text,
                        form.HelpLinkTextControl.Font,
                        maxSize, // as wide/high as feasible
                        flags);
                Size button1TextSize =
                    TextRenderer.MeasureText(
                        button1Graphics, // use button graphics as opposed to dialog window graphics for more consistent results
                        form.Button1Control.Text,
                        form.Button1Control.Font,
                        maxSize, // as wide/high as feasible
                        flags);
                Size button2TextSize =
                    TextRenderer.MeasureText(
                        button2Graphics, // use button graphics as opposed to dialog window graphics for more consistent results
                        form.Button2Control.Text,
                        form.Button2Control.Font,
                        maxSize, // as wide/high as feasible
                        flags);
                Size button3TextSize =
                    TextRenderer.MeasureText(
                        button3Graphics, // use button graphics as opposed to dialog window graphics for more consistent results
                        form.Button3Control.Text,
                        form.Button3Control.Font,
                        maxSize, // as wide/high as feasible
                        flags);


                // calculate total paddig / margin
                int headerCtlHorizontalWhitespace =
                    form.HeaderTextControl.Padding.Left +
                    form.HeaderTextControl.Padding.Right +
                    form.HeaderLayoutControl.Padding.Left +
                    form.HeaderLayoutControl.Padding.Right;

                int headerTextAreaWidth = headerTextSize.Width + headerCtlHorizontalWhitespace;


                // Figure out Help link width
                int helpLinkTextAreaWidth = 0;
                // An empty help link text measures zero wide, which hides its layout item; any
                // text shows the item and reserves its width plus padding.
                if (helpLinkTextSize.Width > 0)
                {
                    form.HelpLinkLayoutControl.Visibility = LayoutVisibility.Always;
                    helpLinkTextAreaWidth = helpLinkTextSize.Width +
                        form.HelpLinkTextControl.Padding.Left +
                        form.HelpLinkTextControl.Padding.Right +
                        form.HelpLinkLayoutControl.Padding.Left +
                        form.HelpLinkLayoutControl.Padding.Right;
                }
                else
                {
                    form.HelpLinkLayoutControl.Visibility = LayoutVisibility.Never;
                }
                
                //--- calc  button sizes
                int buttonOkWidth = Math.Max(BUTTON_PADDING + button1TextSize.Width + BUTTON_PADDING, MIN_BUTTON_WIDTH);
                // Buttons 2 and 3 take no width when their caption is empty, and each spacer
                // counts only when its button does, so a one-button dialog needs only
                // buttonOkWidth.
                int button2Width = form.Button2Control.Text.Length > 0 ?
                    Math.Max(BUTTON_PADDING + button2TextSize.Width + BUTTON_PADDING, MIN_BUTTON_WIDTH) : 0;
                int button3Width = form.Button3Control.Text.Length > 0 ?
                    Math.Max(BUTTON_PADDING + button3TextSize.Width + BUTTON_PADDING, MIN_BUTTON_WIDTH) : 0;
                int button3SpacerWidth =
                    button3Width > 0 ? form.Button3Spacer.Width : 0;
                int button2SpacerWidth =
                    button2Width > 0 ? form.Button2Spacer.Width : 0;

                int allButtonWidthsSummed = button3Width + button3SpacerWidth + button2Width + button2SpacerWidth + buttonOkWidth;
    
                // find widest LayoutControl
                int resDialogWidth = headerTextAreaWidth;

                // The row width is the largest of the header, the help link, the summed buttons
                // and MIN_DIALOG_WIDTH: header 250, link 0 and buttons 160 give 300.
                resDialogWidth = Math.Max(resDialogWidth, helpLinkTextAreaWidth);

                resDialogWidth = Math.Max(resDialogWidth, allButtonWidthsSummed);

                resDialogWidth = Math.Max(resDialogWidth, MIN_DIALOG_WIDTH);
                {
                    // recalc content text wrapping
                    int contentPadding = form.DialogLayoutControlGroup.Padding.Left + form.DialogLayoutControlGroup.Padding.Right + form.IconLayoutControl.Width;
                
                    // The header can be wrapped to narrow the dialog only when it is the widest
                    // row, ties included. If the buttons, the help link or the floor set the
                    // width, no cap is applied.
                    if (resDialogWidth == headerTextAreaWidth) // next block will give us the natural width
                    {
                        // Worked case: contentPadding 60, header whitespace 20 and a 500 pixel
                        // header give an area of 520. Since 520 + 60 = 580 exceeds 448, the row
                        // width becomes 448 - 60 = 388 and the header text width 368. The header's
                        // wrapped height is then remeasured with GDI+, and its top and bottom
                        // margins are added back.
                        if (resDialogWidth + contentPadding > MAX_DIALOG_WIDTH)
                        {

                            int maxDialWidth = MAX_DIALOG_WIDTH - contentPadding;
                            int newDialContentWidth = maxDialWidth - headerCtlHorizontalWhitespace;

                            int heightForSpecConstraint = this.textBlockHeightWithoutMargins(newDialContentWidth, headerGraphics, form.HeaderTextControl);
                            headerTextSize = new Size(
                                newDialContentWidth,
                                heightForSpecConstraint + form.HeaderTextControl.Margin.Top + form.HeaderTextControl.Margin.Bottom);

                            headerTextAreaWidth = headerTextSize.Width + headerCtlHorizontalWhitespace;
                            resDialogWidth = headerTextAreaWidth;
                        }
                    }

                    // The content text wraps to the final row width minus its own and its layout
                    // item's horizontal padding, so its measured height holds for exactly that
                    // width.
                    int contentTxtAreaWidth = resDialogWidth - (
                        form.ContentTextControl.Padding.Left +
                        form.ContentTextControl.Padding.Right +
                        form.ContentLayoutControl.Padding.Left +
                        form.ContentLayoutControl.Padding.Right);

                    int heightBasedOnContentWidth = this.textBlockHeightWithoutMargins(contentTxtAreaWidth, contentGraphics, form.ContentTextControl);

                    int contentCtlVerticalWhitespace =
                        form.ContentTextControl.Margin.Top +
                        form.ContentTextControl.Margin.Bottom +
                        form.ContentTextControl.Padding.Top +
                        form.ContentTextControl.Padding.Bottom +
                        form.ContentLayoutControl.Padding.Top +
                        form.ContentLayoutControl.Padding.Bottom;
  
                    // Required heights add vertical padding to the measured text heights. Content
                    // adds its margins here; the header has margins only when it was wrapped,
                    // where they were already folded into headerTextSize.
                    int contentHeightRequired = heightBasedOnContentWidth + contentCtlVerticalWhitespace;
                    int headerHeightRequired =
                        headerTextSize.Height +
                        form.HeaderTextControl.Padding.Top +
                        form.HeaderTextControl.Padding.Bottom +
                        form.HeaderLayoutControl.Padding.Top +
                        form.HeaderLayoutControl.Padding.Bottom;

                    int helplinkHeightRequired =
                        helpLinkTextSize.Height +
                        form.HelpLinkTextControl.Padding.Top +
                        form.HelpLinkTextControl.Padding.Bottom +
                        form.HelpLinkLayoutControl.Padding.Top +
                        form.HelpLinkLayoutControl.Padding.Bottom;


                    // Setup hidden and visible controls to match required width, add hidden width

                    int newDialWidth = resDialogWidth + contentPadding;
                    // newDialWidth adds contentPadding back to the row width; widthDelta is how
                    // far that exceeds the current client width.
                    int widthDelta = newDialWidth - form.ClientSize.Width;

                    // setup width and height for new form height when there is and isnt a help link displayed
                    if (form.HelpLinkLayoutControl.Visibility == LayoutVisibility.Always)
                    {
                        // Every other row keeps its height: the current heights of the resized
                        // layout items are subtracted and their required heights added. For
                        // example, client 200 with items 40+30+20 and required 70+30+20 gives 230.
                        // The help link's height is counted only while it is visible.
                        form.ClientSize = new Size(newDialWidth, form.ClientSize.Height - (form.ContentLayoutControl.Height + form.HeaderLayoutControl.Height + form.HelpLinkLayoutControl.Height) + contentHeightRequired + headerHeightRequired + helplinkHeightRequired);
                    }
                    else
                    {
                        form.ClientSize = new Size(newDialWidth, form.ClientSize.Height - (form.ContentLayoutControl.Height + form.HeaderLayoutControl.Height) + contentHeightRequired + headerHeightRequired);
                    }
                    
                    if (widthDelta > 0)
                    {
                        // Moves the form left by half the growth so it stays centred horizontally,
                        // truncating odd halves (15 gives 7); a form that shrinks keeps its left
                        // edge.
                        form.Location = new Point(form.Location.X - (int)(widthDelta * 0.5), form.Location.Y);
                    }
                    
                    // Equal minimum and maximum pin the header layout item to its measured size,
                    // so the layout cannot stretch or squeeze it.
                    form.HeaderLayoutControl.MinSize =
                        new Size(headerTextAreaWidth, headerHeightRequired);
                    form.HeaderLayoutControl.MaxSize =
                        new Size(headerTextAreaWidth, headerHeightRequired);

                    // Hidden buttons keep their sizes. A visible button with no caption gets
                    // minimum width 0 and maximum MIN_BUTTON_WIDTH; otherwise both equal the
                    // computed width, which is already at least MIN_BUTTON_WIDTH. Existing heights
                    // are kept.
                    if (form.Button2Control.Visible)
                    {
                        form.Button2Control.MinimumSize =
                            new Size(button2Width, form.Button2Control.MinimumSize.Height);
                        form.Button2Control.MaximumSize =
                            new Size(Math.Max(button2Width, MIN_BUTTON_WIDTH), form.Button2Control.MaximumSize.Height);
                    }

                    if (form.Button3Control.Visible)
                    {
                        form.Button3Control.MinimumSize =
                            new Size(button3Width, form.Button3Control.MinimumSize.Height);
                        form.Button3Control.MaximumSize =
                            new Size(Math.Max(button3Width, MIN_BUTTON_WIDTH), form.Button3Control.MaximumSize.Height);
                    }
                    
                    // Button 1 is sized whether or not it is visible.
                    form.Button1Control.MinimumSize =
                        new Size(buttonOkWidth, form.Button1Control.MinimumSize.Height);
                    form.Button1Control.MaximumSize =
                        new Size(Math.Max(buttonOkWidth, MIN_BUTTON_WIDTH), form.Button1Control.MaximumSize.Height);
                 }
            }
        }
    }
}
