namespace Brivimex.AccessPoint
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Состояние турникета.
    /// </summary>
    public enum TurnstileStateType 
    {
        /// <summary>
        /// Состояние неопределено.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Закрыта.
        /// </summary>
        [EnumMember(Value = "closed")]
        Closed,

        /// <summary>
        /// Открыта для одного направления (двухсторонный доступ).
        /// </summary>
        [EnumMember(Value = "open_direction_0")]
        OpenDirection0,

        /// <summary>
        /// Открыта для одного направления (двухсторонный доступ).
        /// </summary>
        [EnumMember(Value = "open_direction_1")]
        OpenDirection1,

        /// <summary>
        /// Открыта для ТД с бесконтрольным доступом.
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
