/*
 * Modal dialog for picking the account a service logs on as: LocalSystem or a named account with a
 * password typed twice. The presenter fills it through write-only properties, opens it with
 * ShowServiceConfigView and reports problems through ShowWarning. Each edit or radio change runs
 * ValidateState, which shows a warning and disables Save, or hides it and enables Save. Save
 * raises SaveServiceConfig with either "LocalSystem" and an empty password or the typed name and
 * password; it does not close the dialog. The link opens the help topic passed to the constructor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Presenter;
using FileServerFrontEnd.Properties;

namespace FileServerFrontEnd
{
	public class ServiceConfigDlg : NXForm, FileServerFrontEnd.View.IServiceConfig
	{
		public ServiceConfigDlg(SharedCS.IResourceAccessor accessor, string helpTopic) : base(accessor)
		{
			InitializeComponent();
			_helpTopic = helpTopic;

			ImageList imgList = new ImageList();
			imgList.ColorDepth = ColorDepth.Depth32Bit;
			Image warningImg = FileServerFrontEnd.Properties.ImageResources.Warning;
			imgList.Images.Add(warningImg);
			// The label shows the warning icon from this one-image list at index 0.
			warningLabel.Appearance.ImageList = imgList;
			warningLabel.Appearance.ImageIndex = 0;
		}

		#region IServiceConfig Members

		public void ShowServiceConfigView()
		{
			// Filling both password boxes with the same placeholder keeps ValidateState from
			// reporting a mismatch; a named account saved without retyping sends that placeholder
			// as its password.
			Password = checkLocalSystem.Checked ? "" : "xxxxxxxxxxxxxxxx";
			// Blocks until the dialog is closed.
			base.ShowDialog();
		}

		public string UserName
		{
			set
			{
				this.userNameTextEdit.Text = value;
			}
		}

		public string Password
		{
			set
			{
				this.passwordTextEdit.Text = value;
				// Writing both boxes keeps them equal, so setting a password never triggers the
				// mismatch warning.
				this.confirmPasswordTextEdit.Text = value;
			}
		}

		public bool LocalSystemAccount
		{
			set
			{
				// The two boxes share radio group 0, so checking one unchecks the other; false
				// selects the named-account box.
				CheckEdit edit = value ? this.checkLocalSystem : this.checkThisAccount;
				edit.Checked = true;
			}
		}

		public bool WaitCursor
		{
			set
			{
				Cursor.Current = value ? Cursors.WaitCursor : Cursors.Default;
				// Pumping messages lets the new cursor show before the caller starts work that
				// blocks the UI thread.
				Application.DoEvents();
			}
		}

		public void ShowWarning(View.ServiceConfigWarning warning)
		{
			// Values not listed here show no warning.
			switch(warning)
			{
				case View.ServiceConfigWarning.AccessDeniedCurrentUser:
					ShowWarning(FileServerFrontEnd.Properties.Resources.ServiceConfigWarningAccessDeniedCurrentUser);
					break;
				case View.ServiceConfigWarning.AccessDeniedServiceAccount:
					ShowWarning(FileServerFrontEnd.Properties.Resources.ServiceConfigWarningAccessDeniedServiceAccount);
					break;
				case View.ServiceConfigWarning.InvalidAccount:
					ShowWarning(FileServerFrontEnd.Properties.Resources.ServiceConfigWarningInvalidAccount);
					break;
				case View.ServiceConfigWarning.LogonFailure:
					ShowWarning(FileServerFrontEnd.Properties.Resources.ServiceConfigWarningLogonFailure);
					break;
			}
		}

		#endregion
	
		private readonly string _helpTopic;

		#region SaveServiceConfigHandler Delegate

		public delegate void SaveServiceConfigHandler(string userName, string password);

		public event SaveServiceConfigHandler SaveServiceConfig;

		#endregion
		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		#region Indesign auto generated vars

		private DevExpress.XtraEditors.SimpleButton saveConfigButton;
		private DevExpress.XtraEditors.SimpleButton cancelConfigButton;
		private DevExpress.XtraEditors.CheckEdit checkLocalSystem;
		private DevExpress.XtraEditors.CheckEdit checkThisAccount;
		private DevExpress.XtraEditors.TextEdit userNameTextEdit;
		private DevExpress.XtraEditors.TextEdit passwordTextEdit;
		private DevExpress.XtraEditors.TextEdit confirmPasswordTextEdit;
		private DevExpress.XtraEditors.LabelControl confirmPasswordLabel;
		private DevExpress.XtraEditors.LabelControl passwordLabel;
		private DevExpress.XtraEditors.LabelControl warningLabel;
		private DevExpress.XtraEditors.LabelControl logOnAsDivider;
		private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
		private DevExpress.XtraEditors.LabelControl labelControl1;

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceConfigDlg));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.confirmPasswordLabel = new DevExpress.XtraEditors.LabelControl();
			this.passwordLabel = new DevExpress.XtraEditors.LabelControl();
			this.confirmPasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.userNameTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.checkThisAccount = new DevExpress.XtraEditors.CheckEdit();
			this.checkLocalSystem = new DevExpress.XtraEditors.CheckEdit();
			this.saveConfigButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelConfigButton = new DevExpress.XtraEditors.SimpleButton();
			this.warningLabel = new DevExpress.XtraEditors.LabelControl();
			this.logOnAsDivider = new DevExpress.XtraEditors.LabelControl();
			this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
			((System.ComponentModel.ISupportInitialize)(this.confirmPasswordTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkThisAccount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkLocalSystem.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			// 
			// confirmPasswordLabel
			// 
			resources.ApplyResources(this.confirmPasswordLabel, "confirmPasswordLabel");
			this.confirmPasswordLabel.Name = "confirmPasswordLabel";
			// 
			// passwordLabel
			// 
			resources.ApplyResources(this.passwordLabel, "passwordLabel");
			this.passwordLabel.Name = "passwordLabel";
			// 
			// confirmPasswordTextEdit
			// 
			resources.ApplyResources(this.confirmPasswordTextEdit, "confirmPasswordTextEdit");
			this.confirmPasswordTextEdit.Name = "confirmPasswordTextEdit";
			this.confirmPasswordTextEdit.Properties.UseSystemPasswordChar = true;
			this.confirmPasswordTextEdit.EditValueChanged += new System.EventHandler(this.textChanged);
			// 
			// passwordTextEdit
			// 
			resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
			this.passwordTextEdit.Name = "passwordTextEdit";
			this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
			this.passwordTextEdit.EditValueChanged += new System.EventHandler(this.textChanged);
			// 
			// userNameTextEdit
			// 
			resources.ApplyResources(this.userNameTextEdit, "userNameTextEdit");
			this.userNameTextEdit.Name = "userNameTextEdit";
			this.userNameTextEdit.EditValueChanged += new System.EventHandler(this.textChanged);
			// 
			// checkThisAccount
			// 
			resources.ApplyResources(this.checkThisAccount, "checkThisAccount");
			this.checkThisAccount.Name = "checkThisAccount";
			this.checkThisAccount.Properties.Caption = resources.GetString("checkThisAccount.Properties.Caption");
			this.checkThisAccount.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.checkThisAccount.Properties.RadioGroupIndex = 0;
			this.checkThisAccount.TabStop = false;
			// 
			// checkLocalSystem
			// 
			resources.ApplyResources(this.checkLocalSystem, "checkLocalSystem");
			this.checkLocalSystem.Name = "checkLocalSystem";
			this.checkLocalSystem.Properties.Caption = resources.GetString("checkLocalSystem.Properties.Caption");
			this.checkLocalSystem.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
			this.checkLocalSystem.Properties.RadioGroupIndex = 0;
			this.checkLocalSystem.CheckedChanged += new System.EventHandler(this.checkLocalSystem_CheckedChanged);
			// 
			// saveConfigButton
			// 
			resources.ApplyResources(this.saveConfigButton, "saveConfigButton");
			this.saveConfigButton.Name = "saveConfigButton";
			this.saveConfigButton.Click += new System.EventHandler(this.saveConfigButton_Click);
			// 
			// cancelConfigButton
			// 
			resources.ApplyResources(this.cancelConfigButton, "cancelConfigButton");
			this.cancelConfigButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelConfigButton.Name = "cancelConfigButton";
			this.cancelConfigButton.Click += new System.EventHandler(this.cancelConfigButton_Click);
			// 
			// warningLabel
			// 
			this.warningLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.warningLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(this.warningLabel, "warningLabel");
			this.warningLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.warningLabel.Name = "warningLabel";
			// 
			// logOnAsDivider
			// 
			resources.ApplyResources(this.logOnAsDivider, "logOnAsDivider");
			this.logOnAsDivider.LineVisible = true;
			this.logOnAsDivider.Name = "logOnAsDivider";
			// 
			// hyperLinkEdit1
			// 
			resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
			this.hyperLinkEdit1.Name = "hyperLinkEdit1";
			this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
			this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
			// 
			// ServiceConfigDlg
			// 
			this.AcceptButton = this.saveConfigButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelConfigButton;
			this.Controls.Add(this.hyperLinkEdit1);
			this.Controls.Add(this.logOnAsDivider);
			this.Controls.Add(this.confirmPasswordLabel);
			this.Controls.Add(this.warningLabel);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.saveConfigButton);
			this.Controls.Add(this.confirmPasswordTextEdit);
			this.Controls.Add(this.cancelConfigButton);
			this.Controls.Add(this.passwordTextEdit);
			this.Controls.Add(this.userNameTextEdit);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.checkThisAccount);
			this.Controls.Add(this.checkLocalSystem);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServiceConfigDlg";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.confirmPasswordTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userNameTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkThisAccount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkLocalSystem.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Event handlers

		private void cancelConfigButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void saveConfigButton_Click(object sender, EventArgs e)
		{
			// Without subscribers a click does nothing.
			if(SaveServiceConfig != null)
			{
				if(checkLocalSystem.Checked)
					SaveServiceConfig("LocalSystem", "");
				else
					SaveServiceConfig(userNameTextEdit.Text, passwordTextEdit.Text);
			}
		}

		/// <summary>
		/// Also runs when the named-account box is checked, since the radio group unchecks this
		/// one, so no handler is needed on that box.
		/// </summary>
		private void checkLocalSystem_CheckedChanged(object sender, System.EventArgs e)
		{
			// UI related
			userNameTextEdit.Enabled = passwordTextEdit.Enabled = confirmPasswordTextEdit.Enabled =
				passwordLabel.Enabled = confirmPasswordLabel.Enabled = !checkLocalSystem.Checked;
			ValidateState();
		}

		private void textChanged(object sender, EventArgs e)
		{
			ValidateState();
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The interface's Close routes to the form's own Close.
		/// </summary>
		void FileServerFrontEnd.View.IServiceConfig.Close()
		{
			base.Close();
		}

		private void HideWarning()
		{
			warningLabel.Visible = false;
			saveConfigButton.Enabled = true;
		}

		private void ShowWarning(string message)
		{
			warningLabel.Text = message;
			warningLabel.Visible = true;
			// Save stays disabled until ValidateState clears the warning.
			saveConfigButton.Enabled = false;
		}

		private void ValidateState()
		{
			// The mismatch test comes first: with an empty name and passwords "a" and "b", only
			// the mismatch is shown. Neither test applies while LocalSystem is checked.
			if(!checkLocalSystem.Checked && passwordTextEdit.Text != confirmPasswordTextEdit.Text)
			{
				ShowWarning(FileServerFrontEnd.Properties.Resources.PasswordsDoNotMatch);
			}
			else if(!checkLocalSystem.Checked && userNameTextEdit.Text == "")
			{
				ShowWarning(FileServerFrontEnd.Properties.Resources.ServiceConfigWarningInvalidUserName);
			}
			else
			{
				HideWarning();
			}
		}
		#endregion

		private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
		{
            HelpDocProvider help = new HelpDocProvider();
            help.ShowHelp(_helpTopic);
		}
	}
}
