/*
 * Links an About dialog and its presenter to client code through the class's own events. OnAbout
 * builds the dialog and a Presenter.About over the dialog and the IRegisterProduct model on its
 * first call, then asks the presenter to show it. Clicks in the dialog come back through private
 * handlers, which re-raise them as this class's events. An enter-code click is routed to
 * EnterNewKeyClicked or to EnterCodeClicked, depending on the showEnterNewKey flag and the model's
 * registration state. The dialog and presenter are kept in fields and reused on later calls.
 */
namespace FileServerFrontEnd
{
    using FileServerFrontEnd.Model;
    using SharedCS;
    using SharedCS.RegistrationEntry.Model;
    using System.ServiceProcess;

    class AboutMVPDelegate
    {
        public delegate void EnterCodeClickedHandler();
        public delegate void BuyButtonClickedHandler();
        public delegate void ShowLicenceButtonHandler();

        #region Events
        /// <summary>
        /// Raised for an enter-code click when the new-key route does not apply: the flag is off,
        /// GetAboutDetails returns false, or the copy is not registered.
        /// </summary>
        public event EnterCodeClickedHandler EnterCodeClicked;
        /// <summary>
        /// The enter-code button of a registered copy enters a new key.
        /// </summary>
        public event EnterCodeClickedHandler EnterNewKeyClicked;
        public event BuyButtonClickedHandler BuyButtonClicked;
        public event ShowLicenceButtonHandler ShowLicenceButtonClicked;
        #endregion

        /// <summary>
        /// The dialog shows the product name, version and copyright from the resources; the texts
        /// and flags passed here are kept with the delegate.
        /// </summary>
        public AboutMVPDelegate(IRegisterProduct model, IResourceAccessor resourceAccessor, string productName,
                                bool showCloudLogos, string version, string copyright, bool showEnterNewKey)
        {
            _model = model;
            _resourceAccessor = resourceAccessor;
            _productName = productName;
            _showCloudLogos = showCloudLogos;
            _version = version;
            _copyright = copyright;
            _showEnterNewKey = showEnterNewKey;
        }

        #region Source type MVP

        #region Fields
        /// <summary>
        /// Built by the first SetUpMVP call and reused afterwards, so the dialog's handlers are
        /// attached only once.
        /// </summary>
        private AboutDlg _aboutDlg;
        private Presenter.About _aboutPres;
        private IRegisterProduct _model;
        private IResourceAccessor _resourceAccessor;
        private string _productName;
        private bool _showCloudLogos;
        private string _version;
        private string _copyright;
        /// <summary>
        /// When true, an enter-code click on a registered copy raises EnterNewKeyClicked instead of
        /// EnterCodeClicked.
        /// </summary>
        private bool _showEnterNewKey;
        #endregion

        #region Methods
        /// <summary>
        /// Each part is created only while its field is still null, so repeated calls neither build
        /// a second dialog nor subscribe the handlers twice. The dialog must exist first, because
        /// the presenter is built over it.
        /// </summary>
        private void SetUpMVP()
        {
            //wire up about view events
            if (_aboutDlg == null)
            {
                _aboutDlg = new AboutDlg();
                _aboutDlg.EnterCodeClicked += new AboutDlg.EnterCodeClickedHandler(OnEnterCodeClicked);
                _aboutDlg.BuyButtonClicked += new AboutDlg.BuyButtonClickedHandler(OnBuyButtonClicked);
                _aboutDlg.ShowLicenceButtonClicked += new AboutDlg.ShowLicenceButtonHandler(OnShowLicenceButtonClicked);
            }

            //wire up controller and view
            if (_aboutPres == null)
            {
                _aboutPres = new Presenter.About(_aboutDlg, _model);
                // The dialog's UpdateAboutDlg event is handled by the presenter's OnUpdateView.
                _aboutDlg.UpdateAboutDlg += new AboutDlg.UpdateAboutDlgHandler(_aboutPres.OnUpdateView);

            }


        }

        #endregion

        #region "Event handlers"

        private void OnEnterCodeClicked()
        {
            //forward event to client
            AboutDetails details;
            // The && chain short-circuits, so the model is queried only when the flag is set, and
            // details is read only after GetAboutDetails returns true. Example: flag true, query
            // true, IsRegistered false, so control falls to the else branch and EnterCodeClicked
            // is raised.
            if (_showEnterNewKey && _model.GetAboutDetails(out details, true) && details.IsRegistered)
            {
                // With no subscriber the click is dropped here; it does not fall back to
                // EnterCodeClicked.
                if (this.EnterNewKeyClicked != null)
                {
                    this.EnterNewKeyClicked();
                }
            }
            else if (this.EnterCodeClicked != null)
            {
                this.EnterCodeClicked();
            }

        }
        private void OnBuyButtonClicked()
        {
            //forward event to client
            if (this.BuyButtonClicked != null)
                this.BuyButtonClicked();
        }

        private void OnShowLicenceButtonClicked()
        {
            //forward event to client
            if (this.ShowLicenceButtonClicked != null)
                this.ShowLicenceButtonClicked();
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Can be called many times: setup creates objects only on the first call, and the same
        /// presenter then handles every later request.
        /// </summary>
        public void OnAbout()
        {
            SetUpMVP();

            if (_aboutPres != null)
                _aboutPres.OnAbout();
        }

        #endregion

    }
}
