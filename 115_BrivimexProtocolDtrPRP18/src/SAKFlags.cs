using System.Runtime.Serialization;

namespace Brivimex.Protocol.Dtr.PRP18
{
    /// <summary>
    /// SAK flags.
    /// </summary>
    public enum SAKFlags : byte
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumMember(Value = "none")]
        None = 0x00,

        /// <summary>
        /// MIFARE classic.
        /// </summary>
        [EnumMember(Value = "mifare_classic")]
        MifareClassic = 0x08,
        /// <summary>
        /// ISO/IEC 14443-4.
        /// </summary>
        [EnumMember(Value = "iso14443_4")]
        ISO14443_4 = 0x20,
    }
}
