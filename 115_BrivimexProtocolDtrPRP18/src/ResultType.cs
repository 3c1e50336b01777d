namespace Brivimex.Protocol.Dtr.PRP18
{
    /// <summary>
    /// Result type.
    /// </summary>
    public enum ResultType : byte
    {
        /// <summary>
        /// OK.
        /// </summary>
        Ok = 0x00,
        /// <summary>
        /// I/O timeout.
        /// </summary>
        IoTimeout = 0x01,
        /// <summary>
        /// Data integrity error.
        /// </summary>
        IntegrityError = 0x02,
        /// <summary>
        /// Collision error.
        /// </summary>
        CollisionError = 0x03,
        /// <summary>
        /// Data size overflow.
        /// </summary>
        BufferOverflow = 0x04,
        /// <summary>
        /// MIFARE framing error or physical error.
        /// </summary>
        FramingError = 0x05,
        /// <summary>
        /// Protocol error.
        /// </summary>
        ProtocolError = 0x06,
        /// <summary>
        /// MIFARE authentication error.
        /// </summary>
        AuthError = 0x07,
        /// <summary>
        /// Error occurred while processing read or write.
        /// </summary>
        ReadWriteError = 0x08,
        /// <summary>
        /// Error relating to temperature.
        /// </summary>
        TemperatureError = 0x09,
        /// <summary>
        /// Error relating to RF.
        /// </summary>
        RfError = 0x0A,
        /// <summary>
        /// Error relating to interface.
        /// </summary>
        InterfaceError = 0x0B,
        /// <summary>
        /// Unexpected length error.
        /// </summary>
        LengthError = 0x0C,
        /// <summary>
        /// Invalid command data parameter.
        /// </summary>
        DataParameterInvalid = 0x20,
        /// <summary>
        /// Invalid command parameter.
        /// </summary>
        ParameterInvalid = 0x21,
        /// <summary>
        /// Command parameter size overflow.
        /// </summary>
        ParameterOverflow = 0x22,
        /// <summary>
        /// Unsupported command parameter.
        /// </summary>
        ParameterNotSupported = 0x23,
        /// <summary>
        /// Unsupported OP code.
        /// </summary>
        CommandNotSupported = 0x24,
        /// <summary>
        /// Unsupported usage condition or state.
        /// </summary>
        UsageConditionNotSupported = 0x25,
        /// <summary>
        /// Wrong key.
        /// </summary>
        KeyError = 0x26,
        /// <summary>
        /// Invalid command data.
        /// </summary>
        DataInvalid = 0xA8,
        /// <summary>
        /// Invalid command.
        /// </summary>
        CommandInvalid = 0xA9,
        /// <summary>
        /// Invalid command parameter value.
        /// </summary>
        CommandParameterInvalid = 0xAA,
        /// <summary>
        /// MIFARE Plus Authentication error.
        /// </summary>
        AuthenticationError = 0x80,
        /// <summary>
        /// Command buffer overflow.
        /// </summary>
        CommandOverflowError = 0x81,
        /// <summary>
        /// Invalid MAC.
        /// </summary>
        MACError = 0x82,
        /// <summary>
        /// Address is illegal or comparison of block content failed.
        /// </summary>
        BlocknumberError = 0x83,
        /// <summary>
        /// Format error (CmdA, CmdB, CmdC, CmdD of CDCs and CCCs).
        /// </summary>
        ExtensionError = 0x84,
        /// <summary>
        /// Attempt to overwrite personalization block after sector switch to Security Level 3 / BlockNr check before reading.
        /// </summary>
        InvalidCommandError = 0x85,
        /// <summary>
        /// Command or parameters are invalid.
        /// </summary>
        FormatError = 0x86,
        /// <summary>
        /// Processing error occurred, (e.g. frame is OK, but wrong PCD_Cap value) / MIFARE Plus enters null state after this response.
        /// </summary>
        GenericError = 0x87,
    }
}
