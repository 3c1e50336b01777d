namespace Brivimex.Protocol.Dtr.PRP18
{
    /// <summary>
    /// Supported write command type in malls.
    /// </summary>
    public enum WriteCommandType : uint
    {
        /// <summary>
        /// Write person information.
        /// </summary>
        WritePersonInfo = 0x05010001,

        /// <summary>
        /// Shares the 0x0501 upper half with WritePersonInfo; only the low half tells the write
        /// kinds apart, 0x0001, 0x0002 and 0x0003.
        /// </summary>
        WriteMaster = 0x05010002,
        /// <summary>
        /// The values are uint, so anything that packs them into a frame needs four bytes and a
        /// fixed byte order for each one.
        /// </summary>
        WriteFactory = 0x05010003
    }
}
