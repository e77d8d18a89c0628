/*
 * Builds a task dialog window from a CustomTaskDialogConfig and reports which of its buttons was
 * used. The constructor copies the texts, hides buttons without captions, maps Enter and Esc to
 * the configured buttons and fits the layout. FitToTexts always runs the formatter first and
 * Arrange second, so the manual positions follow the sizes just set. The layout group and items
 * are not hosted in a layout control here; Arrange only reads their sizes, paddings and
 * visibility. A press records PressedButton; a modal dialog then ends ShowDialog, while a modeless
 * one closes and calls the command button handler from OnFormClosed unless CloseWithoutCommand
 * closed it.
 */
namespace FileServerFrontEnd
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using ButtonEnum = CustomTaskDialog.ButtonEnum;

    /// <summary>
    /// The window of a custom task dialog. The icon sits left of the header, content and help
    /// link; the buttons sit in a row below, Button1 rightmost. CustomTaskDialogFormFormatter
    /// gives the width, the header's size and the buttons' widths; Arrange places the rows.
    /// </summary>
    public class CustomTaskDialogForm : XtraForm, ICustomTaskDialogForm, ICustomTaskDialogController
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private DevExpress.XtraEditors.LabelControl headerLabel;
        private DevExpress.XtraEditors.LabelControl contentLabel;
        private DevExpress.XtraEditors.LabelControl helpLinkLabel;
        private DevExpress.XtraEditors.SimpleButton button1;
        private DevExpress.XtraEditors.SimpleButton button2;
        private DevExpress.XtraEditors.SimpleButton button3;
        private DevExpress.XtraLayout.LayoutControlGroup dialogLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem iconLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem headerLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem contentLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem helpLinkLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem button2Spacer;
        private DevExpress.XtraLayout.EmptySpaceItem button3Spacer;

        /// <summary>
        /// Chooses how a press ends the dialog: through DialogResult when modal, through Close and
        /// the command button handler when modeless.
        /// </summary>
        private readonly bool _modal;
        private readonly ButtonEnum _cancelButton;
        /// <summary>
        /// Set only by CloseWithoutCommand; OnFormClosed skips the handler while it is true.
        /// </summary>
        private bool _closedWithoutCommand;
        /// <summary>
        /// A single delegate: SetCommandButtonHandler replaces it and RemoveCommandButtonHandler
        /// subtracts from it.
        /// </summary>
        private CustomTaskDialog.CommandButtonPressed _commandButtonPressed;

        /// <summary>
        /// The buttons' height as laid out, for a one-line caption.
        /// </summary>
        private int _buttonHeight;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomTaskDialogForm));
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.headerLabel = new DevExpress.XtraEditors.LabelControl();
            this.contentLabel = new DevExpress.XtraEditors.LabelControl();
            this.helpLinkLabel = new DevExpress.XtraEditors.LabelControl();
            this.button1 = new DevExpress.XtraEditors.SimpleButton();
            this.button2 = new DevExpress.XtraEditors.SimpleButton();
            this.button3 = new DevExpress.XtraEditors.SimpleButton();
            this.dialogLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.iconLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.headerLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.contentLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.helpLinkLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.button2Spacer = new DevExpress.XtraLayout.EmptySpaceItem();
            this.button3Spacer = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // iconPictureBox
            // 
            resources.ApplyResources(this.iconPictureBox, "iconPictureBox");
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.iconPictureBox.TabStop = false;
            // 
            // headerLabel
            // 
            resources.ApplyResources(this.headerLabel, "headerLabel");
            this.headerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.headerLabel.Name = "headerLabel";
            // 
            // contentLabel
            // 
            resources.ApplyResources(this.contentLabel, "contentLabel");
            this.contentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.contentLabel.Name = "contentLabel";
            // 
            // helpLinkLabel
            // 
            resources.ApplyResources(this.helpLinkLabel, "helpLinkLabel");
            this.helpLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpLinkLabel.Name = "helpLinkLabel";
            this.helpLinkLabel.Click += new System.EventHandler(this.helpLinkLabel_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // dialogLayoutGroup
            // 
            resources.ApplyResources(this.dialogLayoutGroup, "dialogLayoutGroup");
            this.dialogLayoutGroup.AddItem(this.iconLayoutItem);
            this.dialogLayoutGroup.AddItem(this.headerLayoutItem);
            this.dialogLayoutGroup.AddItem(this.contentLayoutItem);
            this.dialogLayoutGroup.AddItem(this.helpLinkLayoutItem);
            this.dialogLayoutGroup.AddItem(this.button2Spacer);
            this.dialogLayoutGroup.AddItem(this.button3Spacer);
            this.dialogLayoutGroup.Name = "dialogLayoutGroup";
            // 
            // iconLayoutItem
            // 
            this.iconLayoutItem.Control = this.iconPictureBox;
            resources.ApplyResources(this.iconLayoutItem, "iconLayoutItem");
            this.iconLayoutItem.Name = "iconLayoutItem";
            // 
            // headerLayoutItem
            // 
            this.headerLayoutItem.Control = this.headerLabel;
            resources.ApplyResources(this.headerLayoutItem, "headerLayoutItem");
            this.headerLayoutItem.Name = "headerLayoutItem";
            // 
            // contentLayoutItem
            // 
            this.contentLayoutItem.Control = this.contentLabel;
            resources.ApplyResources(this.contentLayoutItem, "contentLayoutItem");
            this.contentLayoutItem.Name = "contentLayoutItem";
            // 
            // helpLinkLayoutItem
            // 
            this.helpLinkLayoutItem.Control = this.helpLinkLabel;
            resources.ApplyResources(this.helpLinkLayoutItem, "helpLinkLayoutItem");
            this.helpLinkLayoutItem.Name = "helpLinkLayoutItem";
            // 
            // button2Spacer
            // 
            resources.ApplyResources(this.button2Spacer, "button2Spacer");
            this.button2Spacer.Name = "button2Spacer";
            // 
            // button3Spacer
            // 
            resources.ApplyResources(this.button3Spacer, "button3Spacer");
            this.button3Spacer.Name = "button3Spacer";
            // 
            // CustomTaskDialogForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.iconPictureBox);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.contentLabel);
            this.Controls.Add(this.helpLinkLabel);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomTaskDialogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <param name="modal">true when shown by ShowDialog; a modeless dialog reports its button
        /// through the command button handler instead.</param>
        public CustomTaskDialogForm(CustomTaskDialogConfig config, bool modal)
        {
            // Must come first, because every control used below is created here.
            InitializeComponent();

            // Read before PlaceButton can resize button1, so this is the designed height and the
            // minimum for every button later.
            _buttonHeight = button1.Height;
            _modal = modal;
            _cancelButton = config.cancelButton;
            // Starts as the cancel button, so closing by the window's close box reports it without
            // any press.
            PressedButton = config.cancelButton;
            StartPosition = (config.parent != null) ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;

            Text = config.titleString ?? string.Empty;
            headerLabel.Text = config.headerString ?? string.Empty;
            contentLabel.Text = config.contentString ?? string.Empty;
            helpLinkLabel.Text = config.helpTextString ?? string.Empty;
            iconPictureBox.Image = config.icon;

            // Example: with button3String null, button3 gets an empty caption and is hidden, and
            // PlaceButton then leaves no room for it.
            SetButton(button1, config.button1String);
            SetButton(button2, config.button2String);
            SetButton(button3, config.button3String);
            // Enter and Esc click these buttons, so they go through the same click handlers and
            // OnButton as a mouse press.
            AcceptButton = GetButton(config.acceptButton);
            CancelButton = GetButton(config.cancelButton);

            FitToTexts();
        }

        /// <summary>
        /// The button pressed, or the cancel button when the dialog was closed otherwise.
        /// </summary>
        public ButtonEnum PressedButton { get; private set; }

        #region ICustomTaskDialogForm
        public LabelControl HeaderTextControl { get { return headerLabel; } }
        public LayoutControlItem HeaderLayoutControl { get { return headerLayoutItem; } }
        public LabelControl ContentTextControl { get { return contentLabel; } }
        public LayoutControlItem ContentLayoutControl { get { return contentLayoutItem; } }
        public LabelControl HelpLinkTextControl { get { return helpLinkLabel; } }
        public LayoutControlItem HelpLinkLayoutControl { get { return helpLinkLayoutItem; } }
        public SimpleButton Button1Control { get { return button1; } }
        public SimpleButton Button2Control { get { return button2; } }
        public SimpleButton Button3Control { get { return button3; } }
        public EmptySpaceItem Button2Spacer { get { return button2Spacer; } }
        public EmptySpaceItem Button3Spacer { get { return button3Spacer; } }
        public LayoutControlItem IconLayoutControl { get { return iconLayoutItem; } }
        public LayoutControlGroup DialogLayoutControlGroup { get { return dialogLayoutGroup; } }
        #endregion

        #region ICustomTaskDialogController
        /// <summary>
        /// Disabling leaves the button visible and in place; a value not listed in GetButton
        /// reaches button1.
        /// </summary>
        public void UpdateButtonEnableState(ButtonEnum button, bool enabled)
        {
            GetButton(button).Enabled = enabled;
        }

        /// <summary>
        /// These setters change only the text, not the layout; call UpdateSizing afterwards so the
        /// rows move to fit a longer header or content.
        /// </summary>
        public void UpdateTitleText(string text)
        {
            Text = text ?? string.Empty;
        }

        public void UpdateHeadingText(string text)
        {
            headerLabel.Text = text ?? string.Empty;
        }

        public void UpdateContentText(string text)
        {
            contentLabel.Text = text ?? string.Empty;
        }

        public void SetIcon(Image icon)
        {
            iconPictureBox.Image = icon;
        }

        /// <summary>
        /// Reruns the formatter and Arrange; the window's position is kept, so MakeCentral may be
        /// needed afterwards.
        /// </summary>
        public void UpdateSizing()
        {
            FitToTexts();
        }

        public void MakeCentral()
        {
            if (Owner != null)
            {
                CenterToParent();
            }
            else
            {
                CenterToScreen();
            }
        }

        public void SetCursor(Cursor cursor)
        {
            Cursor = cursor;
        }

        /// <summary>
        /// Replaces any earlier handler rather than adding to it.
        /// </summary>
        public void SetCommandButtonHandler(CustomTaskDialog.CommandButtonPressed handler)
        {
            _commandButtonPressed = handler;
        }

        public void RemoveCommandButtonHandler(CustomTaskDialog.CommandButtonPressed handler)
        {
            _commandButtonPressed -= handler;
        }
        #endregion

        /// <summary>
        /// Closes the dialog as if cancelled, without calling the command button handler.
        /// </summary>
        internal void CloseWithoutCommand()
        {
            // Set before Close so that OnFormClosed, whenever it runs, already sees it.
            _closedWithoutCommand = true;
            PressedButton = _cancelButton;
            Close();
        }

        /// <summary>
        /// Buttons 2 and 3 can only be measured once they are visible, so the dialog is fitted
        /// again when it is first shown, and centred.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FitToTexts();
            // Centred after fitting, because Arrange may have changed the height.
            MakeCentral();
        }

        /// <summary>
        /// A modeless dialog reports the button pressed (or the cancel button when it was closed
        /// otherwise) after it has closed.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            CustomTaskDialog.CommandButtonPressed handler = _commandButtonPressed;
            // A modal dialog never calls the handler; its caller reads PressedButton after
            // ShowDialog returns.
            if (!_modal && !_closedWithoutCommand && handler != null)
            {
                handler(PressedButton);
            }
        }

        private void FitToTexts()
        {
            // A new formatter on each call; it runs before Arrange so that Arrange works from the
            // updated sizes.
            new CustomTaskDialogFormFormatter().UpdateLayout(this);
            Arrange();
        }

        /// <summary>
        /// Places the rows inside the group's padding, each control inside its item's padding:
        /// the header, content and help link labels stacked right of the icon, then the buttons
        /// right-aligned below, and sets the height to fit.
        /// </summary>
        private void Arrange()
        {
            // Example: padding 10 all round, an icon item 50 wide and 40 high, and client width
            // 400 give texts starting at x 60 with width 330. If the texts end at y 90, the
            // buttons go at y 100, because the top padding is added again as a gap, and the client
            // height becomes 100 plus the row height plus 10.
            var group = dialogLayoutGroup.Padding;
            int left = group.Left + iconLayoutItem.Width;
            int width = ClientSize.Width - left - group.Right;

            iconPictureBox.Location = new Point(group.Left + iconLayoutItem.Padding.Left, group.Top + iconLayoutItem.Padding.Top);

            int top = group.Top;
            top = PlaceText(headerLayoutItem, headerLabel, left, top, width);
            top = PlaceText(contentLayoutItem, contentLabel, left, top, width);
            if (helpLinkLayoutItem.Visible)
            {
                top = PlaceText(helpLinkLayoutItem, helpLinkLabel, left, top, width);
            }
            // When the icon is taller than the stacked texts, the buttons start below the icon
            // instead.
            top = Math.Max(top, group.Top + iconLayoutItem.Height);

            int right = ClientSize.Width - group.Right;
            int buttonsTop = top + group.Top;
            int rowHeight = _buttonHeight;
            // Placed right to left, button1 with no gap. Example: right 390, buttons 75 wide and a
            // spacer of 6 put button1 at 315 and button2 at 234; with button2 hidden, button3
            // takes 234.
            right = PlaceButton(button1, right, buttonsTop, 0, ref rowHeight);
            right = PlaceButton(button2, right, buttonsTop, button2Spacer.Width, ref rowHeight);
            PlaceButton(button3, right, buttonsTop, button3Spacer.Width, ref rowHeight);

            // Only the height changes; the width is left as it is.
            ClientSize = new Size(ClientSize.Width, buttonsTop + rowHeight + group.Bottom);
        }

        private static int PlaceText(LayoutControlItem item, LabelControl label, int left, int top, int width)
        {
            label.Location = new Point(left + item.Padding.Left, top + item.Padding.Top);
            label.Width = width - item.Padding.Left - item.Padding.Right;
            // With vertical auto-size, which the header and content labels have, Bottom follows
            // the wrapped text at the new width, so the next row starts below it plus the bottom
            // padding.
            return label.Bottom + item.Padding.Bottom;
        }

        /// <summary>
        /// Returns the left edge of the row so far; a button without text takes no room. A caption
        /// of several lines makes its button, and the row, taller.
        /// </summary>
        private int PlaceButton(SimpleButton button, int right, int top, int spacer, ref int rowHeight)
        {
            if (button.Text.Length == 0)
            {
                return right;
            }
            right -= spacer;
            // MeasureText is given no width limit, so only line breaks in the caption add height.
            // Example: with a designed height of 23, a two-line caption measuring 30 gives 40.
            button.Height = Math.Max(_buttonHeight, TextRenderer.MeasureText(button.Text, button.Font).Height + 10);
            rowHeight = Math.Max(rowHeight, button.Height);
            button.Location = new Point(right - button.Width, top);
            return button.Left;
        }

        private static void SetButton(SimpleButton button, string text)
        {
            button.Text = text ?? string.Empty;
            button.Visible = button.Text.Length > 0;
        }

        private SimpleButton GetButton(ButtonEnum button)
        {
            // BUTTON_1 and BUTTON_2 share values with Button1 and Button2, and any value not
            // listed falls through to button1.
            switch (button)
            {
                case ButtonEnum.Button2:
                    return button2;
                case ButtonEnum.Button3:
                    return button3;
                default:
                    return button1;
            }
        }

        private void OnButton(ButtonEnum button)
        {
            // Recorded first, so both the modal caller and OnFormClosed read the pressed button.
            PressedButton = button;
            if (_modal)
            {
                // Setting DialogResult on a modal form closes it and ends ShowDialog. The value is
                // OK for every button, so callers must read PressedButton.
                DialogResult = DialogResult.OK;
            }
            else
            {
                Close();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OnButton(ButtonEnum.Button1);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            OnButton(ButtonEnum.Button2);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            OnButton(ButtonEnum.Button3);
        }

        private void helpLinkLabel_Click(object sender, EventArgs e)
        {
            // Forwarded to the static event, with no argument saying which dialog it came from.
            CustomTaskDialog.OnHelpLinkPressed();
        }
    }
}
