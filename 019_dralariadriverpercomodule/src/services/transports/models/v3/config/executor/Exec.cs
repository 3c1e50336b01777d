/*
 * Plain data shapes for System.Text.Json that carry the settings of one numbered exec entry under
 * snake_case JSON keys. ExecGet is the outgoing request, whose "get" field names the section being
 * read. ExecAnswerResult is the reply, pairing an ExecAnswer block with the settings read back
 * into an Exec. No logic runs here; the attributes alone fix the names used on the wire.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.executor;

/// <summary>
/// Number is the only numeric field; every other setting travels as a string, so with default
/// serializer options a JSON number in those keys fails deserialization, and an absent key leaves
/// the property null.
/// </summary>
public record struct Exec
    {
        /// <summary>
        /// Held as a byte, so values run from 0 to 255; a larger or negative JSON number makes
        /// deserialization throw rather than wrap.
        /// </summary>
        [JsonPropertyName("number")]
        public byte Number { get; set; }
        [JsonPropertyName("type")]
        public string Type { get; set; }
        [JsonPropertyName("algoritm")]
        public string Algoritm { get; set; }
        [JsonPropertyName("opt_fix")]
        public string OptFix { get; set; }
        [JsonPropertyName("analysis_time")]
        public string AnalysisTime { get; set; }
        [JsonPropertyName("unblock_time")]
        public string UnblockTime { get; set; }
        [JsonPropertyName("opt_mode")]
        public string OptMode { get; set; }
        [JsonPropertyName("opt_norm")]
        public string OptNorm { get; set; }
        [JsonPropertyName("impulse_time")]
        public string ImpulseTime { get; set; }
        [JsonPropertyName("close_delay_time")]
        public string CloseDelayTime { get; set; }
        [JsonPropertyName("open_time")]
        public string OpenTime { get; set; }
        [JsonPropertyName("close_time")]
        public string CloseTime { get; set; }
        [JsonPropertyName("fire_alarm_reaction")]
        public string FireAlarmReaction { get; set; }
        [JsonPropertyName("guard_identify_time")]
        public string GuardIdentifyTime { get; set; }
        [JsonPropertyName("antipass")]
        public string Antipass { get; set; }
        [JsonPropertyName("alarm_not_in_list")]
        public string AlarmNotInList { get; set; }
        [JsonPropertyName("alarm_locked_id")]
        public string AlarmLockedId { get; set; }
        [JsonPropertyName("alarm_ended_duration")]
        public string AlarmEndedDuration { get; set; }
        [JsonPropertyName("alarm_time_violation")]
        public string AlarmTimeViolation { get; set; }
        [JsonPropertyName("alarm_place_violation")]
        public string AlarmPlaceViolation { get; set; }
        [JsonPropertyName("alarm_acm_violation")]
        public string AlarmAcmViolation { get; set; }
        [JsonPropertyName("alarm_confirm_violation")]
        public string AlarmConfirmViolation { get; set; }
        [JsonPropertyName("alarm_break_in_control_mode")]
        public string AlarmBreakInControlMode { get; set; }
        [JsonPropertyName("alarm_break_in_close_mode")]
        public string AlarmBreakInCloseMode { get; set; }
        [JsonPropertyName("alarm_long_open_door")]
        public string AlarmLongOpenDoor { get; set; }
        [JsonPropertyName("alarm_anxiety_fingerprint")]
        public string AlarmAnxietyFingerprint { get; set; }
        [JsonPropertyName("wait_personify_time")]
        public string WaitPersonifyTime { get; set; }
        [JsonPropertyName("display_time")]
        public string DisplayTime { get; set; }
        [JsonPropertyName("balance")]
        public string Balance { get; set; }
        [JsonPropertyName("normal_state_pass")]
        public string NormalStatePass { get; set; }
        [JsonPropertyName("normal_state_exdev_out")]
        public string NormalStateExdevOut { get; set; }
    }
    
    /// <summary>
    /// Exdev is typed object, so the serializer writes whatever runtime type is passed in, such as
    /// an anonymous object or an Exec. The "exdev" default for Get applies only when this
    /// constructor is called; default(ExecGet) leaves Get null.
    /// </summary>
    public record struct ExecGet(
        [property: JsonPropertyName("exdev")]
        object Exdev,
        [property: JsonPropertyName("get")]
        string Get = "exdev"
    );
    
    /// <summary>
    /// Both members are structs, so a reply missing either key still yields a value whose strings
    /// are null and whose Number is 0, never a null reference.
    /// </summary>
    public record struct ExecAnswerResult(
        [property: JsonPropertyName("answer")]
        ExecAnswer Answer,
        [property: JsonPropertyName("exdev")]
        Exec Exdev
    );
    
    public record struct ExecAnswer
    {
        /// <summary>
        /// Read from the same "exdev" key that ExecGet sends as its default get value.
        /// </summary>
        [JsonPropertyName("exdev")]
        public string Exdev { get; set; }
    }
