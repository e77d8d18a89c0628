/*
 * Modal editor for a schedule profile: a name box plus a list of time-slot descriptions, serving
 * as a passive view behind IScheduleProfileEditor. Button clicks, double-clicks, selection changes
 * and name edits are not handled here; each one invokes the matching public delegate, so a
 * subscribed controller does the work and pushes results back through the write-only properties.
 * ShowScheduleDialog runs the dialog and reports whether it closed with OK, and
 * ScheduleProfileDlgCancelled is raised once for any non-OK close.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using FileServerFrontEnd.Schedule;
using FileServerFrontEnd.View;
using SharedCS;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FileServerFrontEnd
{
    public partial class ScheduleProfileDlg : NXForm,IScheduleProfileEditor
    {
        public delegate void BasicStateChange();
        public event ScheduleProfileDlgCancelledHandler ScheduleProfileDlgCancelled;
        public delegate void ScheduleProfileDlgCancelledHandler();
        /// <summary>
        /// Set when the Cancel button has already raised ScheduleProfileDlgCancelled, so
        /// FormClosed, which runs after that click closes the form with DialogResult.Cancel, does
        /// not raise it a second time; FormClosed clears it so a reused dialog starts fresh.
        /// </summary>
        private bool cancelRaised;
        /// <summary>
        /// These are plain delegate fields, not events, so any holder can assign or invoke them;
        /// each handler below checks for null, which makes an unassigned one a no-op.
        /// </summary>
        public BasicStateChange NewScheduleTimeSlotButtonHit;
        public BasicStateChange DeleteScheduleTimeSlotButtonHit;
        public BasicStateChange EditScheduleTimeSlotButtonHit;
        public BasicStateChange ScheduleTimeSlotChoiceChanged;
        public BasicStateChange ScheduleNameChanged;

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            
        }

        private void groupControlSchedule_Paint(object sender, PaintEventArgs e)
        {

        }

        private void buttonNewProfile_Click(object sender, System.EventArgs e)
        {
            if(NewScheduleTimeSlotButtonHit!=null)
            {
                NewScheduleTimeSlotButtonHit();
            }
        }

        private void ScheduleDlg_Load(object sender, System.EventArgs e)
        {
          
        }

        private void tableTimeSlots_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
         
        }

        private void textEditProfileName_EditValueChanged(object sender, System.EventArgs e)
        {
            if(ScheduleNameChanged!=null)
            {
                ScheduleNameChanged();
            }
        }

        private void buttonEditTimeSlot_Click(object sender, System.EventArgs e)
        {
            if(EditScheduleTimeSlotButtonHit!=null)
            {
                EditScheduleTimeSlotButtonHit();
            }
        }

        private void buttonRemoveTimeSlot_Click(object sender, System.EventArgs e)
        {
            if(DeleteScheduleTimeSlotButtonHit!=null)
            {
                DeleteScheduleTimeSlotButtonHit();
            }
        }

        /// <summary>
        /// Cancel raises ScheduleProfileDlgCancelled here. FormClosed raises it for any other close
        /// that is not OK.
        /// </summary>
        private void btnScheduleCancel_Click(object sender, System.EventArgs e)
        {
            if(ScheduleProfileDlgCancelled!=null)
            {
                cancelRaised = true;
                ScheduleProfileDlgCancelled();
            }
        }

         private void listBoxTimeSlots_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if(ScheduleTimeSlotChoiceChanged!=null)
            {
                ScheduleTimeSlotChoiceChanged();
            }
        }

        private void ScheduleProfileDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The event is skipped when Cancel already raised it or when the close was OK, so
            // closing from the title bar still reports a cancel here.
            if(ScheduleProfileDlgCancelled!=null && !cancelRaised && DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                ScheduleProfileDlgCancelled();
            }
            cancelRaised = false;
        }      

        /// <summary>
        /// Double-clicking a slot is treated the same as the Edit button.
        /// </summary>
        private void listBoxTimeSlots_DoubleClick(object sender, System.EventArgs e)
        {
            if(EditScheduleTimeSlotButtonHit!=null)
            {
                EditScheduleTimeSlotButtonHit();
            }
        }

        public ScheduleProfileDlg(): base(ResourceAccessor.Accessor)
        {
            InitializeComponent();
        }

        public bool ShowScheduleDialog()
        {
            // Returns true only for OK; the OK button's DialogResult closes the form with that
            // result, and any other close returns false.
            return (System.Windows.Forms.DialogResult.OK == ShowDialog());
        }

        public void StartTimeSlotUpdate()
        {
            // Must be paired with EndTimeSlotUpdate; the list stops repainting between the two
            // calls, so a batch of changes redraws once.
            listBoxTimeSlots.BeginUpdate();
        }

        public void EndTimeSlotUpdate()
        {
            listBoxTimeSlots.EndUpdate();
        }

        public bool EnableTimeControls
        {
            set
            {
                // Sets all three buttons and the list together; AllowDeletion and
                // AllowEditTimeSlot each set a single button, so whichever setter runs last
                // decides that button's state.
                buttonNewTimeSlot.Enabled = value;
                buttonEditTimeSlot.Enabled = value;
                buttonRemoveTimeSlot.Enabled = value;
                listBoxTimeSlots.Enabled = value;
            }
        }

        public bool EnableScheduleChoiceControls
        {
            set
            {
                buttonNewTimeSlot.Enabled = value;
       
            }
        }

        public int SelectedTimeSlot
        {
            get
            {
                // Returns -1 when nothing is selected; with multi-select this is only one index,
                // so NumSelectedTimeSlots tells a single selection from a multiple one.
                return listBoxTimeSlots.SelectedIndex;
            }
            set
            {
                listBoxTimeSlots.SelectedIndex = value;
            }
        }

        public bool AllowDeletion
        {
            set
            {
                buttonRemoveTimeSlot.Enabled = value;
            }
        }

        public bool AllowEditTimeSlot
        {
            set
            {
                buttonEditTimeSlot.Enabled = value;
            }
        }

        public int NumSelectedTimeSlots
        {
            get
            {
                return listBoxTimeSlots.SelectedIndices.Count;
            }
        }

        public bool EnableOK
        {
            set
            {
                btnScheduleOK.Enabled = value;
            }
        }

        public string ScheduleProfileName
        {
            get
            {
                return textEditProfileName.Text;
            }
            set
            {
                textEditProfileName.Text = value;
                // The title follows the name: a non-empty name such as "Weekdays" selects the
                // edit-profile title, and an empty one the create-profile title.
                if (0 < value.Length)
                {
                    this.Text = Properties.Resources.ScheduleEditProfileTitle;
                }
                else
                {
                    this.Text = Properties.Resources.ScheduleCreateProfileTitle;
                }
            }
        }

        public IList<ScheduleSlotTableRecord> TableData
        {
            set
            {
                // Rebuilds the list from scratch with only each record's description, so list
                // index i matches value[i]; three records give indices 0 to 2 for SelectedTimeSlot
                // to report back.
                listBoxTimeSlots.Items.Clear();
                foreach (ScheduleSlotTableRecord rec in value)
                {
                    listBoxTimeSlots.Items.Add(rec.TimeSlotDescription);
                }
                listBoxTimeSlots.Refresh();
            }
        }

        void OnDrawListBoxItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
          
            // Drawing is forwarded unchanged to the base form's list-box drawing routine.
            base.ListBox_OnDrawItem(sender,e);
        }

        private void toolTipController1_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
           // Get the active object info for the list box
           if (e.SelectedControl is DevExpress.XtraEditors.ListBoxControl control)
           {
              // Maps the mouse to an item, where -1 means the pointer is over none and no tooltip
              // is set. Passing the item as the object lets the tooltip change when the pointer
              // moves to another item, and it shows the full description that word-ellipsis
              // trimming may cut off.
              var index = listBoxTimeSlots.IndexFromPoint(e.ControlMousePosition);
              if (index >=0)
              {
                 var item = listBoxTimeSlots.GetItem(index);
                 var text = $"{item.ToString()}";
                 e.Info = new ToolTipControlInfo(item, text);
              }
           }
        }

        private void hyperLinkEdit6_OpenLink(object sender, OpenLinkEventArgs e)
        {
            HelpDocProvider helpProvider = new HelpDocProvider();
            helpProvider.ShowHelp("schedule");
        }
    }
}
