/*
 * A modal preferences dialog for run mode, date filter, update-times and the pause in minutes. The
 * caller sets the controls with the Set methods and then calls DisplayView. OK raises
 * OKButtonClicked with the four values and closes the dialog. Single-pass and loop are one radio
 * group, and last-modified and last-accessed are another, so one box of each pair implies the
 * other.
 */
using System;
using System.Windows.Forms;
using SharedCS;

namespace FileServerFrontEnd
{
    public partial class PreferencesDlg : NXForm, View.IPreferences
    {
        public delegate void OKButtonClickedHandler(bool isAutoLoopMode, int antiThrashingPauseInMins, bool useLastAccessedFilter, bool updateTimes);
        public event OKButtonClickedHandler OKButtonClicked;

        public PreferencesDlg()
            : base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets this dialog know it's ready to be shown
        /// </summary>
        public void DisplayView()
        {
            // Syncs the pause controls with the loop box, because CheckedChanged does not fire if
            // SetOptRunningMode left the value unchanged.
            this.SetAntithrashingPauseControlsEnabledState(chkLoopAutomatically.Checked);
            this.ShowDialog();
        }

        #region Form Event Handlers

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void helpLink_Click(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            HelpDocProvider provider = new HelpDocProvider();
            provider.ShowHelp("preferences");
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (OKButtonClicked != null)
            {
                // save off the settings
                int iMins = Convert.ToInt32(this.spinAntiThrashingMins.EditValue);

                // Only the last-accessed box is sent, because last-modified is its radio partner.
                OKButtonClicked(this.chkLoopAutomatically.Checked, iMins, this.checkLastAccessed.Checked, this.checkUpdateTimes.Checked);
            }


            // Closes whether or not a listener is attached.
            this.Close();
        }

        #endregion Form Event Handlers

        #region Interface Implementation

        public void SetOptRunningMode(bool isAutoLoopMode)
        {
            this.chkLoopAutomatically.Checked = isAutoLoopMode;
            // Sets both boxes so that exactly one of the pair is checked.
            this.chkSinglePass.Checked = !isAutoLoopMode;
        }

        public void SetDateFilter(bool useLastAccessed)
        {
            this.checkLastAccessed.Checked = useLastAccessed;
            this.checkLastModified.Checked = !useLastAccessed;
        }


        /// <summary>
        /// Set the Update Times on Move enabled control state
        /// </summary>
        /// <param name="updateTimes"></param>
        public void SetUpdateTimes(bool updateTimes)
        {
            this.checkUpdateTimes.Checked = updateTimes;
        }

        #endregion Interface Implementation

        private void chkLoopAutomatically_CheckedChanged(object sender, EventArgs e)
        {
            this.SetAntithrashingPauseControlsEnabledState(chkLoopAutomatically.Checked);
        }

        private void SetAntithrashingPauseControlsEnabledState(bool state)
        {
            // The pause editor and its two underscored labels follow the loop mode; pauseLabel1
            // and pauseLabel2 are left as they are.
            this.spinAntiThrashingMins.Enabled = this.pauseLabel_2.Enabled = this.pauseLabel_1.Enabled = state;
        }

        public void SetAntiThrashingMins(int iMins)
        {
            this.spinAntiThrashingMins.EditValue = iMins;
        }
    }
}
