using System.Runtime.Serialization;
using Brivimex.AccessControl.Resources;

namespace Brivimex.AccessControl
{
    /// <summary>
    ///     Direction.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        ///     First direction
        /// </summary>
        [EnumMember(Value = "direction_0")]
        [TitleLocalized(typeof(DirectionTitle))]
        Direction0 = 0,

        /// <summary>
        ///     Second direction
        /// </summary>
        [EnumMember(Value = "direction_1")]
        [TitleLocalized(typeof(DirectionTitle))]
        Direction1 = 1
    }
}
