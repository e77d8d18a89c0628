/*
 * Settings dialog for a profile, covering image optimisation for MSO, PDF and JPEG files and the
 * hidden-content options. Values are read and written through get/set properties, while enable
 * states, size label lists and the min/max limits are write-only and set by the presenter. Initial
 * enable states depend on whether the default profile is selected.
 */
using System.Collections.Generic;


namespace FileServerFrontEnd.View
{
    public interface ISettingsDlg
    {
        void ShowSettingsView(string profileName, bool defaultProfileSelected );

        bool OkEnabled { set; }

        bool ImgOptMSOResize { get; set; }
        bool ImgOptMSOSizeEnableState { set; }
        int ImgOptMSOSize { get; set; }
        List<string> ImgOptMSOSizeStrings { set; }	// labels corresp to above values
        int ImgOptMSOJPEGQuality { get; set; }
        bool ImgOptPDFResize { get; set; }
        List<string> ImgOptPDFSizeStrings { set; }	// labels corresp to below
        bool ImgOptPDFSizeEnableState { set; }
        int ImgOptPDFSize { get; set; }
        int ImgOptPDFJPEGQuality { get; set; }
        int ImgOptJPEGJPEGQuality { get; set; }
        bool HidContMSODiscardCropped { get; set; }
        bool HidContMSODiscardCroppedEnableState { set; }
        bool HidContMSOFlattenEmbedded { get; set; }
        bool HidContMSOFlattenEmbeddedEnableState { set; }
        bool HidContPDFDeletePrivateData { get; set; }
        bool HidContPDFDeletePrivateDataEnableState { set; }
        bool HidContJPEGRemoveEXIF { get; set; }
        bool HidContJPEGRemoveEXIFEnableState { set; }
        int HidContOlderThan { get; set; }
        bool HidContOlderThanEnableState { set; }
        bool HidContRemoveHidCont { get; set; }
        bool HidContAllFiles { set; } // used by presenter to img-opt-to-hid-but-don't-remove-old-hid-content scenario
        /// <summary>
        /// Counterpart of HidContAllFiles, also set only by the presenter.
        /// </summary>
        bool HidContNoFiles { set; }

        /// <summary>
        /// Write-only lower and upper limits for the matching quality and day controls above.
        /// </summary>
        int ImgOptMSOJPEGQualityMin { set; }
        int ImgOptMSOJPEGQualityMax { set; }
        int ImgOptPDFJPEGQualityMin { set; }
        int ImgOptPDFJPEGQualityMax { set; }
        int ImgOptJPEGJPEGQualityMin { set; }
        int ImgOptJPEGJPEGQualityMax { set; }
        int HidContOlderThanMin { set; }
        int HidContOlderThanMax { set; }

        string ProfileName { get; set; }

        void SetStateOfHiddenContentSubCheckEdits(bool state);

        /// <summary>
        /// The flag means the same as defaultProfileSelected in ShowSettingsView.
        /// </summary>
        void SetControlsInitialEnableStates(bool defaultProfileSelected);
    }
}
