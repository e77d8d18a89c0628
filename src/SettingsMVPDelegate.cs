/*
 * Connects a settings dialog to a Presenter.DetailedSettings over a SettingsModel, and re-raises
 * the dialog's cancel as this class's SettingsDlgCancelled event. OnChangeSettings checks whether
 * the requested profile is the model's default, wires the dialog on first use, and then passes the
 * profile name and that flag to the presenter. The dialog and the presenter are held in static
 * fields, so every instance shares them. The presenter and all subscriptions are created once, by
 * whichever instance initialises first, while each constructor replaces the shared dialog
 * reference.
 */
using FileServerFrontEnd.View;
using SharedCS.Settings;

namespace FileServerFrontEnd
{
    public class SettingsMVPDelegate
    {
        public delegate void SettingsDlgCancelledHandler();
        public event SettingsDlgCancelledHandler SettingsDlgCancelled;

        /// <summary>
        /// settingsDlg must be a SettingsDlg instance, or the cast throws InvalidCastException.
        /// </summary>
        public SettingsMVPDelegate(ISettingsDlg settingsDlg, SettingsModel model, ResourceAccessor resourceAccessor)
        {
            _settingsDlg = (SettingsDlg)settingsDlg;
            _model = model;
        }

        private SettingsModel _model;
        /// <summary>
        /// Null until the first InitialiseSettingsDialog call on any instance. Once it is set, the
        /// wiring is never repeated.
        /// </summary>
        static private Presenter.DetailedSettings _settingsDlgPresenter;
        static private SettingsDlg _settingsDlg;


        /// <summary>
        /// Subscribed to the dialog only by the instance whose InitialiseSettingsDialog ran first,
        /// so only that instance re-raises the cancel.
        /// </summary>
        private void OnSettingsDlgCancelled()
        {
            if (this.SettingsDlgCancelled != null)
            {
                this.SettingsDlgCancelled();
            }
        }

        private void InitialiseSettingsDialog()
        {
            //set up settings dialog and wire up to events
            if (_settingsDlgPresenter == null)
            {
                // Cancel comes back through this class. Every other dialog event, subscribed
                // below, goes straight to a presenter handler.
                _settingsDlg.SettingsDlgCancelled += new SettingsViewEventTypes.SettingsDlgCancelledHandler(OnSettingsDlgCancelled);
                // The presenter is created before the lines below, because they subscribe its
                // handlers.
                _settingsDlgPresenter = new Presenter.DetailedSettings(_settingsDlg, _model);
                _settingsDlg.OKButtonClicked += new SettingsViewEventTypes.SettingsOKButtonClickedHandler(_settingsDlgPresenter.OnOKButtonClicked);
                _settingsDlg.MSOResizeImagesCheckboxClicked += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnMSOResizeImagesCheckboxClicked);
                _settingsDlg.MSOImageSizeChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnMSOImageSizeChanged);
                _settingsDlg.MSOJPEGQualityChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnMSOJPEGQualityChanged);
                _settingsDlg.PDFResizeImagesCheckboxClicked += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnPDFResizeImagesCheckboxClicked);
                _settingsDlg.PDFImageSizeChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnPDFImageSizeChanged);
                _settingsDlg.PDFJPEGQualityChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnPDFJPEGQualityChanged);
                _settingsDlg.JPEGJPEGQualityChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnJPEGJPEGQualityChanged);
                _settingsDlg.HidContMSODiscardCroppedChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnHidContMSODiscardCroppedChanged);
                _settingsDlg.HidContMSOFlattenEmbeddedChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnHidContMSOFlattenEmbeddedChanged);
                _settingsDlg.HidContJPEGRemoveEXIFChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnHidContJPEGRemoveEXIFChanged);
                _settingsDlg.HidContPDFDeletePrivateDataChanged += new SettingsViewEventTypes.SettingsEventNotification(_settingsDlgPresenter.OnHidContPDFDeletePrivateDataChanged);
                _settingsDlg.SettingsDlgProfileNameChanged += new SettingsViewEventTypes.SettingsDlgProfileNameChangedHandler(_settingsDlgPresenter.OnSettingsViewProfileNameChanged);

            }
        }

        public void OnChangeSettings(string profileName)
        {
            // String == is an ordinal, case-sensitive comparison. Example: a name that differs
            // from DefaultProfileString only in letter case counts as not the default.
            bool defaultProfileSelected = (profileName == _model.DefaultProfileString);
            InitialiseSettingsDialog();

            if (_settingsDlgPresenter != null)
            {
                _settingsDlgPresenter.OnChangeSettings(profileName, defaultProfileSelected);
            }
        }

    }
}
