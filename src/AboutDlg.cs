/*
 * Shows the About view and passes its button presses on to listeners. ShowAboutView fills the
 * labels through UpdateView, then blocks in ShowDialog until the dialog closes. While it is open,
 * Enter code raises EnterCodeClicked and then UpdateAboutDlg, so a listener can call UpdateView
 * again on the still-open dialog. Buy and licence clicks are only forwarded, and an event with no
 * listener is simply not raised.
 */
using System;
using System.Windows.Forms;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd
{
    /// <summary>
    /// About dialog: the program's title and version, the registration details (or that the copy
    /// is not registered), and buttons to enter a code, buy and read the licence. The buttons are
    /// reported through events; after a code has been entered the dialog asks for fresh details
    /// through UpdateAboutDlg.
    /// </summary>
    public class AboutDlg : NXForm, IAbout
    {
        #region Delegates for access by form
        /// <summary>
        /// All four handlers take no arguments, so a listener must get any data it needs from
        /// outside the event.
        /// </summary>
        public delegate void EnterCodeClickedHandler();
        public delegate void BuyButtonClickedHandler();
        public delegate void ShowLicenceButtonHandler();
        public delegate void UpdateAboutDlgHandler();
        #endregion Delegates for access by form

        #region Events to notify listeners
        public event EnterCodeClickedHandler EnterCodeClicked;
        public event BuyButtonClickedHandler BuyButtonClicked;
        public event ShowLicenceButtonHandler ShowLicenceButtonClicked;
        /// <summary>
        /// Raised only from enterCodeButton_Click, after EnterCodeClicked, never on its own.
        /// </summary>
        public event UpdateAboutDlgHandler UpdateAboutDlg;
        #endregion Events to notify listeners

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl productLabel;
        private DevExpress.XtraEditors.LabelControl versionLabel;
        private DevExpress.XtraEditors.LabelControl urlLabel;
        private DevExpress.XtraEditors.LabelControl registeredToCaptionLabel;
        private DevExpress.XtraEditors.LabelControl registeredToLabel;
        private DevExpress.XtraEditors.LabelControl codeCaptionLabel;
        private DevExpress.XtraEditors.LabelControl codeLabel;
        private DevExpress.XtraEditors.LabelControl notRegisteredLabel;
        private DevExpress.XtraEditors.SimpleButton enterCodeButton;
        private DevExpress.XtraEditors.SimpleButton buyButton;
        private DevExpress.XtraEditors.SimpleButton licenceButton;
        private DevExpress.XtraEditors.SimpleButton closeButton;

        public AboutDlg() : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
            // Set after InitializeComponent, whose applied resources would otherwise replace this
            // title.
            productLabel.Text = Properties.Resources.FSETitleString;
        }

        #region IAbout
        public void ShowAboutView(AboutDetails regData, string homeUrl, string version)
        {
            // Filled first because ShowDialog does not return until the dialog is closed.
            UpdateView(regData, homeUrl, version);
            ShowDialog();
        }

        /// <summary>
        /// The registration lines show only when registered; the not-registered line and the Buy
        /// button only when not.
        /// </summary>
        public void UpdateView(AboutDetails regData, string homeUrl, string version)
        {
            // A null regData throws here, before any label has changed.
            bool registered = regData.IsRegistered;

            versionLabel.Text = version;
            urlLabel.Text = homeUrl;
            // The name and code are written even when unregistered; they are only hidden, so the
            // labels hold whatever regData carries.
            registeredToLabel.Text = regData.RegName;
            codeLabel.Text = regData.Code;

            // Example: IsRegistered true shows the four registration labels and hides
            // notRegisteredLabel and buyButton; false does the opposite, so exactly one of the two
            // groups is visible.
            registeredToCaptionLabel.Visible = registered;
            registeredToLabel.Visible = registered;
            codeCaptionLabel.Visible = registered;
            codeLabel.Visible = registered;
            notRegisteredLabel.Visible = !registered;
            buyButton.Visible = !registered;
        }
        #endregion IAbout

        #region Methods called by UI elements
        /// <summary>
        /// The code is entered while this dialog waits, so the details may have changed when the
        /// listeners return.
        /// </summary>
        private void enterCodeButton_Click(object sender, EventArgs e)
        {
            // Checked because invoking an event that has no subscriber would throw.
            if (EnterCodeClicked != null)
            {
                EnterCodeClicked();
            }
            // If EnterCodeClicked throws, this refresh is skipped.
            if (UpdateAboutDlg != null)
            {
                UpdateAboutDlg();
            }
        }

        private void buyButton_Click(object sender, EventArgs e)
        {
            if (BuyButtonClicked != null)
            {
                BuyButtonClicked();
            }
        }

        private void licenceButton_Click(object sender, EventArgs e)
        {
            if (ShowLicenceButtonClicked != null)
            {
                ShowLicenceButtonClicked();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Enter and Esc reach this button too, since it is both the accept and the cancel
            // button.
            this.Close();
        }
        #endregion Methods called by UI elements

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not from a
            // finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDlg));
            this.productLabel = new DevExpress.XtraEditors.LabelControl();
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.urlLabel = new DevExpress.XtraEditors.LabelControl();
            this.registeredToCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.registeredToLabel = new DevExpress.XtraEditors.LabelControl();
            this.codeCaptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.codeLabel = new DevExpress.XtraEditors.LabelControl();
            this.notRegisteredLabel = new DevExpress.XtraEditors.LabelControl();
            this.enterCodeButton = new DevExpress.XtraEditors.SimpleButton();
            this.buyButton = new DevExpress.XtraEditors.SimpleButton();
            this.licenceButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            resources.ApplyResources(this.productLabel, "productLabel");
            this.productLabel.Name = "productLabel";
            // 
            // versionLabel
            // 
            resources.ApplyResources(this.versionLabel, "versionLabel");
            this.versionLabel.Name = "versionLabel";
            // 
            // urlLabel
            // 
            resources.ApplyResources(this.urlLabel, "urlLabel");
            this.urlLabel.Name = "urlLabel";
            // 
            // registeredToCaptionLabel
            // 
            resources.ApplyResources(this.registeredToCaptionLabel, "registeredToCaptionLabel");
            this.registeredToCaptionLabel.Name = "registeredToCaptionLabel";
            // 
            // registeredToLabel
            // 
            resources.ApplyResources(this.registeredToLabel, "registeredToLabel");
            this.registeredToLabel.Name = "registeredToLabel";
            // 
            // codeCaptionLabel
            // 
            resources.ApplyResources(this.codeCaptionLabel, "codeCaptionLabel");
            this.codeCaptionLabel.Name = "codeCaptionLabel";
            // 
            // codeLabel
            // 
            resources.ApplyResources(this.codeLabel, "codeLabel");
            this.codeLabel.Name = "codeLabel";
            // 
            // notRegisteredLabel
            // 
            resources.ApplyResources(this.notRegisteredLabel, "notRegisteredLabel");
            this.notRegisteredLabel.Name = "notRegisteredLabel";
            // 
            // enterCodeButton
            // 
            resources.ApplyResources(this.enterCodeButton, "enterCodeButton");
            this.enterCodeButton.Name = "enterCodeButton";
            this.enterCodeButton.Click += new System.EventHandler(this.enterCodeButton_Click);
            // 
            // buyButton
            // 
            resources.ApplyResources(this.buyButton, "buyButton");
            this.buyButton.Name = "buyButton";
            this.buyButton.Click += new System.EventHandler(this.buyButton_Click);
            // 
            // licenceButton
            // 
            resources.ApplyResources(this.licenceButton, "licenceButton");
            this.licenceButton.Name = "licenceButton";
            this.licenceButton.Click += new System.EventHandler(this.licenceButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // AboutDlg
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.licenceButton);
            this.Controls.Add(this.buyButton);
            this.Controls.Add(this.enterCodeButton);
            this.Controls.Add(this.notRegisteredLabel);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.codeCaptionLabel);
            this.Controls.Add(this.registeredToLabel);
            this.Controls.Add(this.registeredToCaptionLabel);
            this.Controls.Add(this.urlLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.productLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
