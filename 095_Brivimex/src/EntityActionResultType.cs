using System.Runtime.Serialization;

namespace Brivimex
{
    /// <summary>
    ///     Types of operation result over entity.
    /// </summary>
    public enum EntityActionResultType
    {
        /// <summary>
        ///     Undefined.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        ///     Success.
        /// </summary>
        [EnumMember(Value = "success")]
        Success = 1,

        /// <summary>
        ///     Failure.
        /// </summary>
        [EnumMember(Value = "failure")]
        Failure = 2
    }
}
