using System.Runtime.Serialization;

namespace Brivimex.AccessPoint
{
    /// <summary>
    /// Состояние шлюза.
    /// </summary>
    public enum GatewayStateType
    {
        /// <summary>
        /// Состояние неопределено.
        /// </summary>
        [EnumMember(Value = "undefined")]
        Undefined = 0,

        /// <summary>
        /// Закрыт и неподвижен.
        /// </summary>
        [EnumMember(Value = "idle")]
        Idle,

        /// <summary>
        /// Проход в направлении к 1-ой стороне шлюза.
        /// </summary>
        [EnumMember(Value = "lockage_direction_0")]
        LockageDirection0,

        /// <summary>
        /// Проход в направлении ко 2-ой стороне шлюза.
        /// </summary>
        [EnumMember(Value = "lockage_direction_1")]
        LockageDirection1,

        /// <summary>
        /// Захват.
        /// </summary>
        [EnumMember(Value = "capture")]
        Capture,

        /// <summary>
        /// Открыт.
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
