using System;
using System.Windows.Forms;
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using static FileServerFrontEnd.CustomTaskDialog;
using SharedCS;
using SharedCS.ScanCompletion;
using SharedCS.Report;

namespace FileServerFrontEnd.Presenter
{
	/// <summary>
	/// Deals with the plethora of scenarios that can arise during background processing part of a scan or optimization:
	/// - whether to prompt before pausing or finishing
	/// - generation of the report when finished in mid-deep scan or wait schedule
	/// - deciding to visit the report when finished in mid-deep scan or wait schedule
	/// - cancelling if finished anyway, part way through the prompt or excise report processing ("finishing..." state)
	/// </summary>
	public class PauseOrFinishDetailedScan
	{
		/// <summary>
		/// Both events are raised only if someone subscribes. With no handler, the request is
		/// quietly dropped.
		/// </summary>
		public delegate void BackgroundStateChangeRequest();
		public event BackgroundStateChangeRequest PauseBackgroundProcessRequest;
		public event BackgroundStateChangeRequest StopBackgroundProcessRequest;

		private IResourceAccessor _resourceAccessor;

		/// <summary>
		/// Latch set when the pause/finish prompt opens and cleared only by OnViewReportChoice.
		/// OnStateNotification reports completion only while it is set, so completion seen in other
		/// states (paused, single-file optimising) is ignored.
		/// </summary>
		private bool _pauseFinishInProcess;
		private Form _parentView;

		private ReportCompleteMessage _ReportCompleteStringPresenter;
		private IScanFinaliser _scanFinaliser;
		private ICustomTaskDialogController _taskDialogController;
		private IViewReport _iViewReport;
		
		public PauseOrFinishDetailedScan(Form parent, ReportCompleteMessage reportCompleteStrings, IScanFinaliser scanFinaliser, IResourceAccessor resourceAccessor, IViewReport iViewReport)
		{
			_iViewReport = iViewReport;
			_parentView = parent;
			_ReportCompleteStringPresenter = reportCompleteStrings;
			_scanFinaliser = scanFinaliser;
			_resourceAccessor = resourceAccessor;
			_taskDialogController = null;
		}

		// Queries the user what they want to do
		public ButtonEnum ShowQueryCustomTaskDialog(Form parent)
		{
			return CustomTaskDialog.ShowCustomTaskDialogSync(new CustomTaskDialogConfig
			{
				acceptButton = ButtonEnum.Button2,
				cancelButton = ButtonEnum.Button1,
				button1String = _resourceAccessor.MsgBoxButtonCancel,
				button2String = _resourceAccessor.MsgBoxButtonFinish,
				button3String = _resourceAccessor.MsgBoxButtonPause,
				titleString = _resourceAccessor.MsgBoxTitle,
				headerString = _resourceAccessor.MsgBoxHeading,
				contentString = _resourceAccessor.MsgBoxText,
				icon = _resourceAccessor.AlertImage,
				parent = parent				
			});
		}

		/// <summary>
		/// Called when the client requests to pause or finish a detailed scan (in the middle of it).
		/// A scan that found no files gives no report, so finishing it only stops it.
		/// </summary>
		public void OnPauseOrFinishDetailedScan(bool scanFoundFiles)
		{
			// Set before the modal prompt so a state notification arriving during or after it is
			// recognised as part of this request.
			_pauseFinishInProcess = true;
			ButtonEnum choice = ShowQueryCustomTaskDialog(_parentView);
			switch (choice)
			{
				case ButtonEnum.Button1: // Cancel
					break;
				case ButtonEnum.Button2: // Finish
					// Shows the waiting dialog and arms the notifier before asking the owner to
					// stop, so completion cannot be missed.
					if (scanFoundFiles)
					{
						StopAndGenerateReport();
					}
					else if (StopBackgroundProcessRequest != null)
					{
						StopBackgroundProcessRequest();
					}
					break;
				case ButtonEnum.Button3: // Pause
					// Pause only forwards the request; this presenter keeps no state for it.
					if (PauseBackgroundProcessRequest != null)
					{
						/* the document returned from the detailed scan should not be cleared on pausing
						 * (which has a drastic effect on the state machine) */
						PauseBackgroundProcessRequest();
					}
					break;
			}
		}

		// This event handler is triggered by the custom dialog
		public void OnViewReportChoice(ButtonEnum button)
		{
			// In the finishing dialog Button2 is the "view report" button, so any other button
			// just closes.
			bool viewReport = (button == ButtonEnum.Button2);
			// Detach the handler and drop the controller first so a second button press cannot run
			// this logic again.
			if (_taskDialogController != null)
			{
				_taskDialogController.RemoveCommandButtonHandler(OnViewReportChoice);
				_taskDialogController = null;
			}

			// The report is shown only when this pause/finish request is still the one
			// outstanding.
			if (_pauseFinishInProcess) // intermediate state is now stop
			{
				_pauseFinishInProcess = false;

				if (viewReport)
				{
					_ReportCompleteStringPresenter.ShowEvaluationReport();
				}
			}
		}

		// called if the posted appvars notify we are no longer in the Optimizing Process state
		public void OnCancelAsAlreadyFinished()
		{
			// close out the "finishing..." dialog
			CustomTaskDialog.EnsureClosed();
		}

		public void UpdateCustomTaskDialogController(ICustomTaskDialogController controller,
													CustomTaskDialog.CommandButtonPressed handler)
		{
			if (null != controller)
			{
				controller.UpdateButtonEnableState(ButtonEnum.Button1, true);
				controller.UpdateButtonEnableState(ButtonEnum.Button2, true);
				controller.UpdateTitleText(_ReportCompleteStringPresenter.GetTitleText());
				controller.UpdateHeadingText(_ReportCompleteStringPresenter.GetHeadingText());
				controller.UpdateContentText(_ReportCompleteStringPresenter.GetMessageText());
				controller.SetIcon(_resourceAccessor.InformationImage);
				controller.UpdateSizing();
				controller.MakeCentral();
				controller.SetCursor(Cursors.Default);
				// finally, install the desired handler
				controller.SetCommandButtonHandler(handler);
			}
		}

		public void OnStateNotification()
		{
			// we can only receive notification of this whilst waiting for our backgroup process to finish...
			// a latched switch is used becasue there are other states (paused or optimizing individual file)
			// that we don't want to report the completion of report generation to our user
			if (_pauseFinishInProcess && (DetailedScanCompleteStatus.SCAN_COMPLETE == _scanFinaliser.DetailedScanCompleteFlag()))
			{
				// Clear the flag and unsubscribe before updating the dialog, so this transition is
				// handled once even if more notifications follow.
				_scanFinaliser.ResetDetailedScanCompleteFlag();
				_scanFinaliser.RemoveStateNotifierDelegate(OnStateNotification);
				// Turns the waiting dialog into the "report complete" dialog: re-enables both
				// buttons, swaps text, icon and cursor, and installs the handler last so no press
				// is handled before the update is done.
				UpdateCustomTaskDialogController(_taskDialogController, new CustomTaskDialog.CommandButtonPressed(OnViewReportChoice));
			}
		}

		// Informs the user to wait, and hold off making a decision
        public ICustomTaskDialogController ShowStopAndGenerateCustomTaskDialog(Form parent)
        {
            ICustomTaskDialogController custom = CustomTaskDialog.ShowCustomTaskDialogAsync(new CustomTaskDialogConfig
            {
                acceptButton = ButtonEnum.Button2,
                cancelButton = ButtonEnum.Button1,
                button1String = _ReportCompleteStringPresenter.GetCloseButtonText(),
                button2String = _ReportCompleteStringPresenter.GetViewReportButtonText(),
                button3String = String.Empty,  // empty to prevent the button appearing
                titleString = _resourceAccessor.MsgBoxTitle,
                headerString = _resourceAccessor.MsgBoxFinishingHeading,
                contentString = _resourceAccessor.MsgBoxFinishingText,
                icon = _resourceAccessor.IndeterminateImage,
                parent = parent
            });
            // Wait cursor and disabled buttons stay until OnStateNotification sees the scan
            // complete. Until then the user cannot choose close or view report.
            custom.SetCursor(Cursors.WaitCursor);
            custom.UpdateButtonEnableState(ButtonEnum.Button1, false);
            custom.UpdateButtonEnableState(ButtonEnum.Button2, false);
            return custom;
        }

		// triggers process of stopping the background process, which then generates a report as a final processing step
		private void StopAndGenerateReport()
		{
			// Show accepting request before comms with service - may block thread
			_taskDialogController = ShowStopAndGenerateCustomTaskDialog(_parentView);

			// arm notifier to increase responsiveness
			_scanFinaliser.AddStateNotifierDelegate(OnStateNotification);
			// The stop request comes after the dialog and notifier are in place. A stop that
			// completes quickly still reaches OnStateNotification.
			if (StopBackgroundProcessRequest != null)
			{
				StopBackgroundProcessRequest();
			}
		}
	}
}
