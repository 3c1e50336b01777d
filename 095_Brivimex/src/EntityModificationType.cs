using System.Runtime.Serialization;

namespace Brivimex
{
    /// <summary>
    ///     Types of entity modification.
    /// </summary>
    public enum EntityModificationType
    {
        /// <summary>
        ///     Undefined.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        ///     Added.
        /// </summary>
        [EnumMember(Value = "added")]
        Added = 1,

        /// <summary>
        ///     Modified.
        /// </summary>
        [EnumMember(Value = "modified")]
        Modified = 2,

        /// <summary>
        ///     Removed.
        /// </summary>
        [EnumMember(Value = "removed")]
        Removed = 3
    }
}
