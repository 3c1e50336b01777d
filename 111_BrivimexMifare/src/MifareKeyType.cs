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
    }
}
