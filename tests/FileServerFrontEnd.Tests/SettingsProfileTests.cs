/*
 * Checks that a new optimization profile made in the detailed-settings dialog reaches the
 * persistency service with the user's edits. The model's SettingsProfilesChanged event is wired to
 * the persistency helper, which holds the capturing service, so the test expects accepting the
 * dialog to flow from presenter to model to helper to service. The dialog's ShowSettingsView runs
 * a scripted callback, so every edit and the OK click happen inside the presenter's
 * OnChangeSettings call, and the assertions afterwards read only what the service recorded.
 */
using System.Linq;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.View;
using SharedCS;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class SettingsProfileTests
    {
        // A new optimization settings profile goes to the service with the values the user set.
        [Fact]
        public void NewSettingsProfileIsSentWithTheUsersValues()
        {
            var model = new SettingsModel();
            var service = new CapturingSettingsPersistency();
            var helper = new SettingsPersistencyHelper(model, service);
            // Without this subscription nothing carries the model's profile change to the service,
            // service.Sent stays null, and the GetData call in the assertion throws
            // NullReferenceException instead of failing cleanly.
            model.SettingsProfilesChanged += helper.OnSettingsChangeRequiringPersistencyUpdate;
            var view = new FakeSettingsView();
            var presenter = new Presenter.DetailedSettings(view, model);

            // Starts true so the later Assert.False only passes if the callback really ran and saw
            // a disabled OK button.
            bool okWithoutName = true;
            view.OnShow = () =>
            {
                // Read before any edit: with no profile name entered yet the OK button is expected
                // to be disabled.
                okWithoutName = view.OkEnabled;
                // The presenter handlers take no value, so each edit sets the view property first
                // and the presenter has to read the new value back from the view.
                view.ImgOptMSOResize = false; presenter.OnMSOResizeImagesCheckboxClicked();
                view.ImgOptMSOJPEGQuality = 3; presenter.OnMSOJPEGQualityChanged();
                view.ProfileName = "Small files"; presenter.OnSettingsViewProfileNameChanged(view.ProfileName);
                // Accepting with the entered name is expected to commit the profile, which is what
                // sends it on to the service.
                presenter.OnOKButtonClicked(view.ProfileName);
            };
            // Opens the dialog with no profile name; the script above runs synchronously inside
            // this call, so its results are in place for the assertions below.
            presenter.OnChangeSettings("", false);

            Assert.False(okWithoutName);
            // Single() also fails the test if more or fewer than one profile was persisted; the
            // cast fails if the service got another message type.
            var sent = ((StructuredMessage<PersistProfiles<SettingsPersistencyProfile>>)service.Sent).GetData().Profiles.Single();
            Assert.Equal("Small files", sent.ProfileName);
            // Settings travel as string key/value pairs, so the unticked resize box arrives as
            // "False" and the quality 3 as "3".
            Assert.Contains(sent.SettingsProps, p => p.Key == "Enable resizing" && p.Value == "False");
            Assert.Contains(sent.SettingsProps, p => p.Key == "JPEG quality" && p.Value == "3");
        }

        private class CapturingSettingsPersistency : IPersistSettingsProfiles
        {
            /// <summary>
            /// Holds only the last message passed to SetSettingsProfiles; GetSettingsProfiles does
            /// nothing with its request.
            /// </summary>
            public IStructuredMessage Sent;
            public void GetSettingsProfiles(IStructuredMessage settingsData) { }
            public void SetSettingsProfiles(IStructuredMessage settingsData) { Sent = settingsData; }
        }

        public class FakeSettingsView : ISettingsDlg
        {
            /// <summary>
            /// Must be set before OnChangeSettings runs, or ShowSettingsView throws
            /// NullReferenceException when it invokes it.
            /// </summary>
            public System.Action OnShow;
            public void ShowSettingsView(string profileName, bool defaultProfileSelected) { OnShow(); }
            public bool OkEnabled { get; set; }
            public bool ImgOptMSOResize { get; set; }
            public bool ImgOptMSOSizeEnableState { get; set; }
            public int ImgOptMSOSize { get; set; }
            public System.Collections.Generic.List<string> ImgOptMSOSizeStrings { get; set; }
            public int ImgOptMSOJPEGQuality { get; set; }
            public bool ImgOptPDFResize { get; set; }
            public System.Collections.Generic.List<string> ImgOptPDFSizeStrings { get; set; }
            public bool ImgOptPDFSizeEnableState { get; set; }
            public int ImgOptPDFSize { get; set; }
            public int ImgOptPDFJPEGQuality { get; set; }
            public int ImgOptJPEGJPEGQuality { get; set; }
            public bool HidContMSODiscardCropped { get; set; }
            public bool HidContMSODiscardCroppedEnableState { get; set; }
            public bool HidContMSOFlattenEmbedded { get; set; }
            public bool HidContMSOFlattenEmbeddedEnableState { get; set; }
            public bool HidContPDFDeletePrivateData { get; set; }
            public bool HidContPDFDeletePrivateDataEnableState { get; set; }
            public bool HidContJPEGRemoveEXIF { get; set; }
            public bool HidContJPEGRemoveEXIFEnableState { get; set; }
            public int HidContOlderThan { get; set; }
            public bool HidContOlderThanEnableState { get; set; }
            public bool HidContRemoveHidCont { get; set; }
            public bool HidContAllFiles { get; set; }
            public bool HidContNoFiles { get; set; }
            public int ImgOptMSOJPEGQualityMin { get; set; }
            public int ImgOptMSOJPEGQualityMax { get; set; }
            public int ImgOptPDFJPEGQualityMin { get; set; }
            public int ImgOptPDFJPEGQualityMax { get; set; }
            public int ImgOptJPEGJPEGQualityMin { get; set; }
            public int ImgOptJPEGJPEGQualityMax { get; set; }
            public int HidContOlderThanMin { get; set; }
            public int HidContOlderThanMax { get; set; }
            public string ProfileName { get; set; }
            /// <summary>
            /// The enable-state methods do nothing, so only the property values the presenter
            /// writes can be observed.
            /// </summary>
            public void SetStateOfHiddenContentSubCheckEdits(bool state) { }
            public void SetControlsInitialEnableStates(bool defaultProfileSelected) { }
        }
    }
}
