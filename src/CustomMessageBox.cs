using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using FileServerFrontEnd.Presenter;
using static FileServerFrontEnd.Presenter.CustomMessageBox;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd
{
    /// <summary>
    /// A custom message box implemented as winform.
    /// </summary>
    public class CustomMessageBox : DevExpress.XtraEditors.XtraForm,
        ICustomMessageBox
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PictureEdit pictureIcon;
        private DevExpress.XtraEditors.LabelControl labelTextBody;
        private SimpleButtonAutoWidth simpleButton1;
        private SimpleButtonAutoWidth simpleButton2;
        private SimpleButtonAutoWidth simpleButton3;
        private DevExpress.XtraEditors.HyperLinkEdit helpLink;
        private DevExpress.XtraEditors.LabelControl labelTextHeading;
        private DevExpress.XtraEditors.LabelControl labelTextBodyPlaceholderWithHeading;

        private readonly int _rightMarginPixels;
        private readonly int _buttonSpacingPixels;

        public event ButtonPressedNotification RightButtonPressed;
        public event ButtonPressedNotification MiddleButtonPressed;
        public event ButtonPressedNotification LeftButtonPressed;
        public event FormClosedNotification CustomMessageBoxClosed;
        private event ButtonPressedNotification HelpLinkClicked;

        public CustomMessageBox()
        {
            InitializeComponent();
            
            // Both gaps are taken from the designer layout before any resizing, so AdjustLayout
            // can keep them when buttons change width. With the designer values this gives 405 -
            // 401 = 4 pixels of right margin.
            _rightMarginPixels = this.ClientSize.Width - simpleButton3.Right;
            // Button 2 ends at 245 + 75 = 320 and button 3 starts at 326, so the spacing between
            // buttons is 6 pixels.
            _buttonSpacingPixels = simpleButton3.Left - simpleButton2.Right;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls of the message box.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureIcon = new DevExpress.XtraEditors.PictureEdit();
            this.labelTextBody = new DevExpress.XtraEditors.LabelControl();
            this.helpLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelTextHeading = new DevExpress.XtraEditors.LabelControl();
            this.labelTextBodyPlaceholderWithHeading = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton3 = new SimpleButtonAutoWidth();
            this.simpleButton2 = new SimpleButtonAutoWidth();
            this.simpleButton1 = new SimpleButtonAutoWidth();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureIcon
            // 
            this.pictureIcon.Location = new System.Drawing.Point(13, 12);
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.Properties.AllowFocused = false;
            this.pictureIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureIcon.Properties.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.pictureIcon.Properties.Appearance.Options.UseBackColor = true;
            this.pictureIcon.Properties.Appearance.Options.UseBorderColor = true;
            this.pictureIcon.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.pictureIcon.Properties.AppearanceReadOnly.BorderColor = System.Drawing.Color.Transparent;
            this.pictureIcon.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.pictureIcon.Properties.AppearanceReadOnly.Options.UseBorderColor = true;
            this.pictureIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureIcon.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.pictureIcon.Properties.ReadOnly = true;
            this.pictureIcon.Properties.ShowMenu = false;
            this.pictureIcon.Properties.UseParentBackground = true;
            this.pictureIcon.Size = new System.Drawing.Size(79, 80);
            this.pictureIcon.TabIndex = 0;
            // 
            // labelTextBody
            // 
            this.labelTextBody.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelTextBody.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.labelTextBody.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTextBody.Location = new System.Drawing.Point(98, 31);
            this.labelTextBody.Name = "labelTextBody";
            this.labelTextBody.Size = new System.Drawing.Size(303, 130);
            this.labelTextBody.TabIndex = 2;
            this.labelTextBody.Text = "##Message text##";
            // 
            // helpLink
            // 
            this.helpLink.EditValue = "##Help Link##";
            this.helpLink.Location = new System.Drawing.Point(12, 167);
            this.helpLink.Name = "helpLink";
            this.helpLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.helpLink.Properties.ReadOnly = true;
            this.helpLink.Properties.UseParentBackground = true;
            this.helpLink.Size = new System.Drawing.Size(389, 18);
            this.helpLink.TabIndex = 3;
            this.helpLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.helpLink_OpenLink);
            // 
            // labelTextHeading
            // 
            this.labelTextHeading.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelTextHeading.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTextHeading.Location = new System.Drawing.Point(98, 12);
            this.labelTextHeading.Name = "labelTextHeading";
            this.labelTextHeading.Size = new System.Drawing.Size(303, 13);
            this.labelTextHeading.TabIndex = 1;
            this.labelTextHeading.Text = "##Message heading##";
            // 
            // labelTextBodyPlaceholderWithHeading
            // 
            this.labelTextBodyPlaceholderWithHeading.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTextBodyPlaceholderWithHeading.Location = new System.Drawing.Point(402, 31);
            this.labelTextBodyPlaceholderWithHeading.Name = "labelTextBodyPlaceholderWithHeading";
            this.labelTextBodyPlaceholderWithHeading.Size = new System.Drawing.Size(10, 14);
            this.labelTextBodyPlaceholderWithHeading.TabIndex = 7;
            this.labelTextBodyPlaceholderWithHeading.Text = "##placeholder##";
            this.labelTextBodyPlaceholderWithHeading.Visible = false;
            // 
            // simpleButton3
            // 
            this.simpleButton3.Location = new System.Drawing.Point(326, 191);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 23);
            this.simpleButton3.TabIndex = 6;
            this.simpleButton3.Text = "##Button 3##";
            this.simpleButton3.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Location = new System.Drawing.Point(245, 191);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 23);
            this.simpleButton2.TabIndex = 5;
            this.simpleButton2.Text = "##Button 2##";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(164, 191);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 4;
            this.simpleButton1.Text = "##Button 1##";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // CustomMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 218);
            this.ControlBox = false;
            this.Controls.Add(this.labelTextBodyPlaceholderWithHeading);
            this.Controls.Add(this.labelTextHeading);
            this.Controls.Add(this.simpleButton3);
            this.Controls.Add(this.simpleButton2);
            this.Controls.Add(this.helpLink);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.labelTextBody);
            this.Controls.Add(this.pictureIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "##Message box title##";
            this.Shown += new System.EventHandler(this.CustomMessageBox_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpLink.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adjusts the layout of the message box by updating right position
        /// of visible buttons for example.
        /// </summary>
        public void AdjustLayout()
        {
            // An empty heading hides the heading label and moves the body up into its slot, so no
            // blank band is left above the text. A null heading fails this comparison, so the
            // heading label stays visible.
            if (String.Empty == labelTextHeading.Text)
            {
                labelTextBody.Top = labelTextHeading.Top;
                labelTextHeading.Visible = false;
            }
            else
            {
                // The hidden placeholder label only supplies the body's top position when a
                // heading is shown. Moving it in the designer moves the body text.
                labelTextBody.Top = labelTextBodyPlaceholderWithHeading.Top;
                labelTextHeading.Visible = true;
            }

            // Buttons are placed right to left, and each visible button moves this boundary
            // further left. A hidden button leaves no gap, so the buttons that remain stay packed
            // against the right edge.
            int rightBoundary = this.ClientSize.Width;

            if (simpleButton3.Visible)
            {
                // The width has to be recomputed before Left is set, because Left is derived from
                // it. With the designer values a 75 pixel button ends up at 405 - 4 - 75 = 326.
                simpleButton3.AdjustWidth();
                simpleButton3.Left = this.ClientSize.Width - _rightMarginPixels - 
                    simpleButton3.Width;
                rightBoundary = simpleButton3.Left - _buttonSpacingPixels;
            }

            if (simpleButton2.Visible)
            {
                simpleButton2.AdjustWidth();
                // If button 3 is hidden, the boundary is still the full client width. In that case
                // button 2 sits flush with the edge, without the right margin.
                simpleButton2.Left = rightBoundary - simpleButton2.Width;
                rightBoundary = simpleButton2.Left - _buttonSpacingPixels;
            }

            if (simpleButton1.Visible)
            {
                simpleButton1.AdjustWidth();
                // Nothing here checks that the buttons still fit. Long texts can push the left
                // button past the form's left edge.
                simpleButton1.Left = rightBoundary - simpleButton1.Width;
            }
        }

        /// <summary>
        /// Adjusts a specific button's visibility.
        /// </summary>
        /// <param name="button">The button to adjust visibility of.</param>
        /// <param name="visible">True to show this button or else false.
        /// </param>
        public void ButtonVisibility(MessageBoxButton button, bool visible)
        {
            // Any value other than right or middle maps to the left button. An out-of-range enum
            // value therefore changes button 1 rather than failing.
            DevExpress.XtraEditors.SimpleButton simpleButton =
                GetButton(button);
            simpleButton.Visible = visible;
        }

        /// <summary>
        /// Enables/disables a specific button.
        /// </summary>
        /// <param name="button">The button to enable/disable.</param>
        /// <param name="enabled">True to enable this button or else false.
        /// </param>
        public void ButtonEnabled(MessageBoxButton button, bool enabled)
        {
            DevExpress.XtraEditors.SimpleButton simpleButton =
                GetButton(button);
            simpleButton.Enabled = enabled;
        }

        /// <summary>
        /// Changes the text of the given button.
        /// </summary>
        /// <param name="button">The button to change the text of.</param>
        /// <param name="text">The new text of the button.</param>
        public void ButtonText(MessageBoxButton button, string text)
        {
            GetButton(button).Text = text;
        }

        /// <summary>
        /// Sets the icon of the message box.
        /// </summary>
        /// <param name="icon">The icon object to display.</param>
        public void SetIcon(Bitmap icon)
        {
            this.pictureIcon.Image = icon;
        }

        /// <summary>
        /// Sets the title of the message box to display.
        /// </summary>
        /// <param name="title">The title string to display.</param>
        public void SetMessageTitle(string title)
        {
            this.Text = title;
        }

        /// <summary>
        /// Sets the heading of the message box to display.
        /// </summary>
        /// <param name="heading">The heading string to display.</param>
        public void SetMessageHeading(string heading)
        {
            this.labelTextHeading.Text = heading;
        }

        /// <summary>
        /// Sets the message text of the message box to display.
        /// </summary>
        /// <param name="text">The string to display.</param>
        public void SetMessageText(string text)
        {
            this.labelTextBody.Text = text;
        }

        /// <summary>
        /// Changes the mouse cursor to the specified one.
        /// </summary>
        /// <param name="currentCursor">The cursor image to set.</param>
        public void ChangeCursor(Cursor currentCursor)
        {
            this.Cursor = currentCursor;
        }

        /// <summary>
        /// Shows the message box and waits until it has been closed.
        /// </summary>
        /// <param name="parent">The parent window to center the 
        /// message box to.</param>
        public void ShowMessageBoxAndWait(Form parent)
        {
            // A form that is already visible cannot be shown modally. This guard turns a second
            // call into a no-op while the box is open.
            if (!this.Visible)
                this.ShowDialog(parent);
        }

        /// <summary>
        /// Shows the message box asynchronously, allowing the user to continue.
        /// </summary>
        /// <param name="parent">The parent form to show the message box above.
        /// </param>
        public void ShowMessageBoxNoWait(Form parent)
        {
            if (parent != null)
            {
                // The position is computed by hand because CenterParent is applied only by
                // ShowDialog. Example: a 1000x800 parent at (0,0) with a 421x257 box gives (290,
                // 272). StartPosition is then switched to Manual so the computed Location is kept.
                this.Location = new Point(
                    parent.Location.X + parent.Width / 2 - this.Width / 2, 
                    parent.Location.Y + parent.Height / 2 - this.Height / 2);
                this.StartPosition = FormStartPosition.Manual;
            }

            // Show instead of ShowDialog so that the user can keep working
            // with other windows.
            this.Show(parent);
        }

        /// <summary>
        /// Closes the message box.
        /// </summary>
        public void CloseMessageBox()
        {
            // The box is hidden rather than closed, so the same instance can be shown again. When
            // it was opened with ShowDialog, hiding it also ends the modal loop. The closed
            // notification fires only after the form is hidden.
            this.Hide();
            if (null != CustomMessageBoxClosed)
            {
                this.CustomMessageBoxClosed();
            }
        }

        /// <summary>
        /// Registers a handler for the left button click event.
        /// </summary>
        /// <param name="handler">The handler to register.</param>
        public void RegisterLeftButtonPressedHandler(
            ButtonPressedNotification handler)
        {
            // Handlers accumulate for the lifetime of the form. Reusing the box across presenters
            // keeps earlier subscribers attached.
            this.LeftButtonPressed += handler;
        }

        /// <summary>
        /// Registers a handler for the middle button click event.
        /// </summary>
        /// <param name="handler">The handler to register.</param>
        public void RegisterMiddleButtonPressedHandler(
            ButtonPressedNotification handler)
        {
            this.MiddleButtonPressed += handler;
        }

        /// <summary>
        /// Registers a handler for the right button click event.
        /// </summary>
        /// <param name="handler">The handler to register.</param>
        public void RegisterRightButtonPressedHandler(
            ButtonPressedNotification handler)
        {
            this.RightButtonPressed += handler;
        }

        /// <summary>
        /// Registers a handler for the message box closed event.
        /// </summary>
        /// <param name="handler">The handler to register.</param>
        public void RegisterCustomMessageBoxClosedHandler(
            FormClosedNotification handler)
        {
            this.CustomMessageBoxClosed += handler;
        }

        /// <summary>
        /// Handles the button press event of the button on the right.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event details.</param>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            // The notification is raised before closing, so handlers run while the box is still
            // visible. If a handler throws, CloseMessageBox is skipped and the box stays open.
            if (null != this.RightButtonPressed)
            {
                this.RightButtonPressed();
            }

            this.CloseMessageBox();
        }

        /// <summary>
        /// Handles the button press event of the button in the middle.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event details.</param>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (null != this.MiddleButtonPressed)
            {
                this.MiddleButtonPressed();
            }

            this.CloseMessageBox();
        }
        
        /// <summary>
        /// Handles the button press event of the button on the left.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event details.</param>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (null != this.LeftButtonPressed)
            {
                this.LeftButtonPressed();
            }

            this.CloseMessageBox();
        }

        /// <summary>
        /// Sets the visibility of the help link at the bottom of the message
        /// box.
        /// </summary>
        public bool HelpLinkVisible
        {
            set { helpLink.Visible = value; }
        }

        /// <summary>
        /// Sets the text of the help link at the bottom of the message box.
        /// </summary>
        public string HelpLinkText
        {
            set { helpLink.Text = value; }
        }

        /// <summary>
        /// Handles the help link press event.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event details.</param>
        private void helpLink_OpenLink(object sender, 
            DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The link only raises this notification. The link text itself is never opened here.
            if (null != this.HelpLinkClicked)
            {
                this.HelpLinkClicked();
            }
        }

        /// <summary>
        /// Gets whether this message box is currently visible.
        /// </summary>
        /// <returns>True if this message box is currently visible
        /// or else false.</returns>
        public bool IsVisible()
        {
            return this.Visible;
        }

        /// <summary>
        /// Registers a handler for the help link click event.
        /// </summary>
        /// <param name="handler">The handler to register.</param>
        public void RegisterHelpLinkHandler(
            ButtonPressedNotification handler)
        {
            // Handlers accumulate and are never removed. Registering the same handler twice makes
            // it run twice on each click.
            this.HelpLinkClicked += handler;
        }

        /// <summary>
        /// Handles the shown event of the message box to determine on bottom
        /// button to focus by default.
        /// </summary>
        /// <param name="sender">The event sender object.</param>
        /// <param name="e">The event details.</param>
        private void CustomMessageBox_Shown(object sender, EventArgs e)
        {
            // Layout runs on Shown, after all text and visibility setters have been applied.
            // Changes made after the box is shown are not laid out again unless AdjustLayout is
            // called.
            AdjustLayout();

            // Determine default button (left->right) and focus it
            Control[] buttons = { simpleButton1, simpleButton2, simpleButton3 };
            // The first visible button, checked from left to right, gets focus and so acts on
            // Enter. If no button is visible, nothing is focused.
            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    button.Focus();
                    return;
                }
            }
        }
        
        /// <summary>
        /// Gets a reference to a button control.
        /// </summary>
        /// <param name="button">The enumeration value of the desired button
        /// reference to get.</param>
        /// <returns>The button control for the respective enum value
        /// or left button (button 1) if enum is out of range.</returns>
        private DevExpress.XtraEditors.SimpleButton GetButton(
            MessageBoxButton button)
        {
            DevExpress.XtraEditors.SimpleButton simpleButton = null;

            switch (button)
            {
                case MessageBoxButton.BUTTON_RIGHT:
                    simpleButton = this.simpleButton3;
                    break;
                case MessageBoxButton.BUTTON_MIDDLE:
                    simpleButton = this.simpleButton2;
                    break;
                default:
                    simpleButton = this.simpleButton1;
                    break;
            }

            return simpleButton;
        }
    }
}
