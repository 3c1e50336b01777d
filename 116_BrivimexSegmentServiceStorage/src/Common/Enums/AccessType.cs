using System.Runtime.Serialization;

namespace Brivimex.Segment.Service.Storage.Common.Enums
{
    /// <summary>
    /// Тип доступа.
    /// </summary>
    public enum AccessType
    {
        /// <summary>
        /// Закрытый.
        /// </summary>
        [EnumMember(Value = "closed")]
        Closed = 0x00,

        /// <summary>
        /// Общий.
        /// </summary>
        [EnumMember(Value = "common")]
        Common = 0xFF
    }
}
