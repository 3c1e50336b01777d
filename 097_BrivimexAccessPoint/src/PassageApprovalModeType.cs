namespace Brivimex.AccessPoint
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Режим подтверждения прохода.
    /// </summary>
    public enum PassageApprovalModeType : byte
    {
        /// <summary>
        /// Дополнительная проверка отключена.
        /// </summary>
        [EnumMember(Value = "disabled")]
        Disabled = 0,

        /// <summary>
        /// Подтверждение прохода по аппаратному сигналу.
        /// </summary>
        [EnumMember(Value = "hardware")]
        Hardware,

        /// <summary>
        /// Подтверждение прохода по команде.
        /// </summary>
        [EnumMember(Value = "command")]
        Command,
    }
}
