namespace SharpUtils
{
    /// <summary>
    /// Creates a child unit from a message.
    /// </summary>
    public delegate TreeBase CreateChildDelegate(DRAREREX.Misc.Msg msg);

    public enum CamCallbackOptions
    {
        /// <summary>
        /// Bit values meant to be combined, though the enum has no Flags attribute;
        /// WithoutVideoFrame is the empty set.
        /// </summary>
        WithoutVideoFrame = 0x00,
        WithVideoFrame = 0x01,
        WithExtendedParams = 0x02, //include extended info like persons in frame, actual frame number, frame time
        WithInformationLayout = 0x04, //include decoded objects like OSDLayer
        WithCompressedData = 0x08, //include DataInfo struct with data IAxonDataKeeper and framing settings
        WithoutDecode = 0x10 //will not decode source native/imf3/mjpeg
    }

    public enum CamMenuOptions
    {
        MenuEnabled = 0x01,
        ArmEnabled = 0x02,
        RecEnabled = 0x04,
        CamsEnabled = 0x08,
        TitlesEnabled = 0x10,
        ProcessingEnabled = 0x20,
        ExportEnabled = 0x40
    }

    public enum CamButtonsOptions
    {
        ArchEnabled = 0x1,
        TimeEnabled = 0x2,
        NameEnabled = 0x4,
        MenuEnabled = 0x8,
        RaysEnabled = 0x10,
        MicsEnabled = 0x20
    }

    [Flags]
    public enum CamShowFlags : int
    {
        ShowVideo = 0x1,
        UnpackFullSize = 0x2,
        /// <summary>
        /// SetFPS is a four-bit mask (bits 4 to 7), not a single flag.
        /// </summary>
        SetFPS = 0xF0
    }
}
