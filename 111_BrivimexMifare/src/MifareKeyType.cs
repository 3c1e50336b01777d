using System.Runtime.Serialization;

namespace Brivimex.Mifare
{
    /// <summary>
    /// MIFARE Classic key type.
    /// </summary>
    public enum MifareKeyType : byte
    {
        /// <summary>
        /// Key A.
        /// </summary>
        [EnumMember(Value = "a")]
        A = 0x0a,
        /// <summary>
        /// Key B.
        /// </summary>
        [EnumMember(Value = "b")]
        B = 0x0b,
        /// <summary>
        /// Triple DES key (MIFARE Plus), type byte 0.
        /// </summary>
        [EnumMember(Value = "triple_des")]
        Triple_DES = 0x00,
        /// <summary>
        /// AES key (MIFARE Plus), type byte 1.
        /// </summary>
        [EnumMember(Value = "aes")]
        AES = 0x01,
    }
}
