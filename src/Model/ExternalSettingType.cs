namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// The settings of an optimization settings profile as the views and presenters name them
    /// (the Office formats share one set of MSO settings).
    /// </summary>
    public enum ExternalSettingType
    {
        ImgOptMSOResize,
        ImgOptMSOSize,
        ImgOptMSOJPEGQuality,
        ImgOptPDFResize,
        ImgOptPDFSize,
        ImgOptPDFJPEGQuality,
        ImgOptJPEGJPEGQuality,
        HidContRemoveHidCont,
        HidContMSODiscardCropped,
        HidContMSOFlattenEmbedded,
        HidContPDFDeletePrivateData,
        HidContJPEGRemoveEXIF,
        HidContOlderThan
    }
}
