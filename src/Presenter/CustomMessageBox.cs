using FileServerFrontEnd.View;
using FileServerFrontEnd.Properties;
using System.Windows.Forms;
using System.Drawing;

namespace FileServerFrontEnd.Presenter
{
    /// <summary>
    /// This presenter holds the button actions and runs at most one of them, only after its view
    /// has closed.
    /// </summary>
    public class CustomMessageBox
    {
        public delegate void ButtonPressedNotification();
        public delegate void FormClosedNotification();

        // each CustomMessageBox needs its own view as there are certain
        // configurations that dont use all the buttons and can thus vary
        // in size
        private ICustomMessageBox _view;
        private bool _keepOpen;
        private string _helpTopic;

        // default actions
        private ButtonPressedNotification _leftButtonPressedHandler;
        private ButtonPressedNotification _middleButtonPressedHandler;
        private ButtonPressedNotification _rightButtonPressedHandler;

        // the handler that should be activated (if one is set) when form closes
        private ButtonPressedNotification _handlerToActivate;

        /// <summary>
        /// Handlers are registered with the view at construction, so button presses are captured
        /// for the whole life of this object.
        /// </summary>
        public CustomMessageBox(ICustomMessageBox iView)
        {
            _view = iView;
            SetUpDefaultEventHandlers();
        }

        /// <summary>
        /// The view will raise events that we need to know about, as we're using
        /// a modal dialog that the view kicks off, we cannot respond to these events until
        /// the vies has closed. Therefore we need to register a communication channel between the
        /// view and the presenter, so that view can tell the presenter to do something once its closed
        /// </summary>
        private void SetUpDefaultEventHandlers()
        {
            // The view reports presses and closing back through these delegates. The presenter
            // decides what runs and when.
            _view.RegisterLeftButtonPressedHandler(
            new ButtonPressedNotification(OnLeftButtonPressed));
            _view.RegisterMiddleButtonPressedHandler(
            new ButtonPressedNotification(OnMiddleButtonPressed));
            _view.RegisterRightButtonPressedHandler(
            new ButtonPressedNotification(OnRightButtonPressed));
            _view.RegisterCustomMessageBoxClosedHandler(
            new FormClosedNotification(OnCustomMessageBoxClosed));
            _view.RegisterHelpLinkHandler(
            new ButtonPressedNotification(OnHelpLinkSelected));
        }

        /// <summary>
        /// Sets the different event handlers that we can have
        /// </summary>
        public void SetEventHandlers(
            ButtonPressedNotification leftBtnClickHandler,
            ButtonPressedNotification midBtnClickHandler,
            ButtonPressedNotification rightBtnClickHandler
            )
        {
            // Any of these may be null. Pressing a button whose handler is null clears any earlier
            // choice, and nothing runs when the box closes.
            _leftButtonPressedHandler = leftBtnClickHandler;
            _middleButtonPressedHandler = midBtnClickHandler;
            _rightButtonPressedHandler = rightBtnClickHandler;
        }

        #region ButtonHandlers
        /// <summary>
        /// Checks to see if a button on a dialog has been pressed
        /// Only actually processes the button press when the dialog closes
        /// </summary>
        public void OnLeftButtonPressed()
        {
            // The press is only recorded here. A later press replaces an earlier one, so only the
            // last button pressed before closing takes effect.
            _handlerToActivate = _leftButtonPressedHandler;
        }

        public void OnMiddleButtonPressed()
        {
            _handlerToActivate = _middleButtonPressedHandler;
        }

        public void OnRightButtonPressed()
        {
            _handlerToActivate = _rightButtonPressedHandler;
        }

        /// <summary>
        /// when the view closes, we get here, if a button was presed before the view closed
        /// then we get to act on it
        /// </summary>
        public void OnCustomMessageBoxClosed()
        {
            // only activate the handler if a button has been pressed, note that although the
            // form does not clset in these cases, we still cannot be sure that when it does close,
            // it was actually following the users instruction, we nedd to be sure they meant
            // close the diaglog when they pressed a button before we proceed with the operation
            if (_handlerToActivate != null)
            {
                // The chosen action runs only after the view has closed, so the action never runs
                // while the dialog is still on screen.
                ButtonPressedNotification handler = _handlerToActivate;
                _handlerToActivate = null;
                handler();
            }
        }
        #endregion

        #region dialogContents
        private void SetUpText(string title, string heading, string message)
        {
            _view.SetMessageTitle(title);
            _view.SetMessageHeading(heading);
            _view.SetMessageText(message);
        }

        private void SetUpButtons(ButtonDefinition[] buttons)
        {
            for (int b = 0; b < buttons.Length; b++)
            {
                ButtonDefinition data = buttons[b];
                UpdateButton(data);
            }
        }

        private void SetUpHelpLink(string helpText, string helpTopic)
        {
            // Empty help text hides the link and clears the topic, so a click left over from
            // earlier cannot open a stale topic.
            if (helpText.Length > 0)
            {
                _view.HelpLinkVisible = true;
                _view.HelpLinkText = helpText;
                _helpTopic = helpTopic;
            }
            else
            {
                _view.HelpLinkVisible = false;
                _helpTopic = string.Empty;
            }
        }
        #endregion

        #region publicInterface
        /// <summary>
        /// Changes this message boxes cursor to indicate work in progress
        /// </summary>
        /// <param name="currentCursor">cursor to use</param>
        public void ChangeCursor(Cursor currentCursor)
        {
            _view.ChangeCursor(currentCursor);
        }

        /// <summary>
        /// Shows the custom message box as indeterminate putojt dilaog: clocs, general comment
        /// used for showing some progress is being made, or in somer cases e.g. inidcating imminent start ups.
        /// At the mment, this 'creator' of this mesaage box is responsible for determining
        /// whether the mesage box is blocking the user from over side effects, and whether it should invoke
        /// the showmesageboxwaith() as opposed to showmessageboxnowait()
        /// </summary>
        /// <param name="parent">The parent on the calling window, required so we can centre it on
        /// the calling form</param>
        /// <param name="title">The windows title bar text</param>
        /// <param name="heading">The big text heading we show on the form</param>
        /// <param name="message">The longer information message for the form</param>
        /// <param name="buttons">A description of the buttons we want to display</param>
        /// <param name="helpText">The text to show for the help link</param>
        /// <param name="helpTopic">The help topic wew want to link this messgae box to</param>
        public void ShowIndeterminateMessageBox(Form parent, string title, string heading, string message, ButtonDefinition[] buttons, string helpText, string helpTopic)
        {
            SetUpText(title, heading, message);
            SetUpButtons(buttons);
            // The icon is set before the show call because the waiting variant does not return
            // until the dialog closes.
            _view.SetIcon(ImageResources.indeterminate);
            SetUpHelpLink(helpText, helpTopic);
            // With keep-open set, the dialog is shown without waiting, so the caller can keep
            // updating it and close it later through CloseMessageBox.
            if (_keepOpen)
            {
                _view.ShowMessageBoxNoWait(parent);
            }
            else
            {
                _view.ShowMessageBoxAndWait(parent);
            }
        }

        /// <summary>
        /// Shows the custom message box as a query dialog: blocks, something has upset our app, such as 
        /// incorrect drive letter, or an error, or pot scan, or during a daemon run.
        /// At the mment, this 'creator' of this mesaage box is responsible for determining
        /// whether the mesage box is blocking the user from over side effects, and whether it should invoke
        /// the showmesageboxwaith() as opposed to showmessageboxnowait()
        /// </summary>
        /// <param name="parent">The parent on the calling window, required so we can centre it on
        /// the calling form</param>
        /// <param name="title">The windows title bar text</param>
        /// <param name="heading">The big text heading we show on the form</param>
        /// <param name="message">The longer information message for the form</param>
        /// <param name="buttons">A description of the buttons we want to display</param>
        /// <param name="helpText">The text to show for the help link</param>
        /// <param name="helpTopic">The help topic wew want to link this messgae box to</param>
        public void ShowQueryMessageBox(Form parent, string title, string heading, string message, ButtonDefinition[] buttons, string helpText, string helpTopic)
        {
            SetUpText(title, heading, message);
            SetUpButtons(buttons);
            SetUpHelpLink(helpText, helpTopic);
            // we are only using this when asking user is something needs to be done,
            // e.g. cancel stage two, so the icong we use for the message box will always
            // be the '!' alert
            _view.SetIcon(ImageResources.alert);

            // The show mode follows the same keep-open rule as the indeterminate dialog.
            if (_keepOpen)
            {
                _view.ShowMessageBoxNoWait(parent);
            }
            else
            {
                _view.ShowMessageBoxAndWait(parent);
            }
        }


        /// <summary>
        /// Used internally to set the buttons up for either dialog type. Also used to update a button.
        /// </summary>
        /// <param name="button">A structure used to define the state of the button indicated.</param>
        public void UpdateButton(ButtonDefinition button)
        {
            // Text, enabled state and visibility are all set on each call. A definition therefore
            // fully replaces the earlier state of the button at that position.
            _view.ButtonText(button.pos, button.text);
            _view.ButtonEnabled(button.pos, button.enabled);
            _view.ButtonVisibility(button.pos, button.visible);

            // Layout is recomputed after every button change, because hiding or relabelling a
            // button can change the size of the dialog.
            _view.AdjustLayout();
        }

        /// <summary>
        /// if the dialog is already being shown, we need to update the heading
        /// </summary>
        /// <param name="newHeading">the replacement heading text</param>
        public void UpdateHeading(string newHeading)
        {
            // A new heading can change the height of the text, so the layout is adjusted as well.
            _view.SetMessageHeading(newHeading);
            _view.AdjustLayout();
        }

        public void UpdateText(string newText)
        {
            _view.SetMessageText(newText);
        }
        public void UpdateTitle(string newTitle)
        {
            _view.SetMessageTitle(newTitle);
        }

        /// <summary>
        /// changes the icon in the custom message box used to represent queries or
        /// indeterminate states.
        /// </summary>
        /// <param name="icon">the replacement icon to use</param>
        public void ChangeIcon(Bitmap icon)
        {
            _view.SetIcon(icon);
        }

        // used to close the message box on demand where required
        public void CloseMessageBox()
        {
            // The pending action is cleared first, so closing from code never triggers a button's
            // action.
            _handlerToActivate = null;
            _view.CloseMessageBox();
        }

        public void KeepOpen(bool keepOpen)
        {
            _keepOpen = keepOpen;
        }

        /// <summary>
        /// pops up the background help doc for the child dialog being displayed
        /// </summary>
        public void OnHelpLinkSelected()
        {
            // A null or empty topic means no help link was set up, and the click does nothing.
            if ((null != _helpTopic) && (0 < _helpTopic.Length ))
            {
                HelpDocProvider helpDocProvider = new HelpDocProvider();
                helpDocProvider.ShowHelp(_helpTopic);
            }
        }

        /// <summary>
        /// returns whether the view is currently visible
        /// </summary>
        /// <returns>true if visible, false otherwise</returns>
        public bool IsVisible()
        {
            return _view.IsVisible();
        }

        #endregion

        /// <summary>
        /// we simply define a struct, another fairly ok solution for grouping together
        /// properties that the caller of various available functions on the sld and new custom message box
        /// can defin to control how the dialog buttons look.
        /// </summary>
        public struct ButtonDefinition
        {
            /// <summary>
            /// The fields are readonly, so to change a button the caller builds a new definition
            /// and passes it to UpdateButton.
            /// </summary>
            public readonly MessageBoxButton pos;
            public readonly string text;
            public readonly bool visible;
            public readonly bool enabled;

            public ButtonDefinition(MessageBoxButton buttonPos, string buttonText, bool buttonVisible, bool buttonEnabled)
            {
                pos = buttonPos;
                text = buttonText;
                visible = buttonVisible;
                enabled = buttonEnabled;
            }
        }
    }
}
