namespace Transport.Parse
{
    /// <summary>
    /// Codes of the logger event message (LoggerEvent.Code) that the driver treats apart.
    /// </summary>
    internal enum loggerEvent_code
    {
        Frame_loading_RAM_started = 20
    }
}
