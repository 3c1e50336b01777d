namespace Brivimex.AccessPoint
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Режим охраны.
    /// </summary>
    public enum GuardModeType
    {
        /// <summary>
        /// Режим охраны неопределен.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Охрана снята.
        /// </summary>
        [EnumMember(Value = "disarmed")]
        Disarmed,

        /// <summary>
        /// Охрана установлена.
        /// </summary>
        [EnumMember(Value = "armed")]
        Armed,

        /// <summary>
        /// Тревога.
        /// </summary>
        [EnumMember(Value = "alarm")]
        Alarm
    }
}
