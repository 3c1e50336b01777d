namespace Brivimex.AccessPoint
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Состояние подключенной двери.
    /// </summary>
    public enum DoorStateType
    {
        /// <summary>
        /// Состояние неопределено.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Закрыто.
        /// </summary>
        [EnumMember(Value = "closed")]
        Closed,

        /// <summary>
        /// Открыто.
        /// </summary>
        [EnumMember(Value = "open")]
        Open,

        /// <summary>
        /// Взлом.
        /// </summary>
        [EnumMember(Value = "breaking")]
        Breaking
    }
}
