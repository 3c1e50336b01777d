using System.Runtime.Serialization;

namespace Brivimex
{
    /// <summary>
    ///     Type of order.
    /// </summary>
    public enum OrderType
    {
        /// <summary>
        ///     Undefined order type.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        ///     Ascending order type.
        /// </summary>
        [EnumMember(Value = "asc")]
        Asc = 1,

        /// <summary>
        ///     Descending order type.
        /// </summary>
        [EnumMember(Value = "desc")]
        Desc = 2
    }
}
