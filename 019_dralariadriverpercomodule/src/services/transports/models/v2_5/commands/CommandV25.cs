using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.commands
{
    /// <summary>
    /// Команда управления активацией пульта
    /// </summary>
    public record struct InputCommand(
        [property: JsonPropertyName("pad")]
    Pad Pad
    )
    {
        /// <summary>
        /// The control value is computed and has no setter, so it is always written on
        /// serialization and ignored when reading. It names the "pad" key that carries the payload,
        /// so both strings must change together.
        /// </summary>
        [JsonPropertyName("control")]
        public string Control => "pad";
    }

    /// <summary>
    /// Результат команды управления активацией пульта
    /// </summary>
    public record struct PadResult(
        [property: JsonPropertyName("pad")]
        string Pad
    )
    { }


    /// <summary>
    /// Результат команды управления активацией пульта
    /// </summary>
    public record struct InputResult(
        [property: JsonPropertyName("result")]
        PadResult Result,
        [property: JsonPropertyName("pad")]
        Pad Pad
    )
    { }

    /// <summary>
    /// Команда управления режимов контроллера
    /// </summary>
    public record struct ModeCommand(
        [property: JsonPropertyName("acm")]
        Acm Acm
    )
    {
        /// <summary>
        /// Always serialized as "acm", matching the JSON key of the Acm payload. Renaming either
        /// side alone makes the controller look for a key that is absent.
        /// </summary>
        [JsonPropertyName("control")]
        public string Control => "acm";
    }

    /// <summary>
    /// Результат выполнения команды управления режимом контроллера
    /// </summary>
    public record struct AcmResult(
        [property: JsonPropertyName("acm")]
        string Acm
    )
    { }

    /// <summary>
    /// Результат выполнения команды управления режимом контроллера
    /// </summary>
    public record struct ModeResult(
        [property: JsonPropertyName("result")]
        AcmResult Result,
        [property: JsonPropertyName("acm")]
        Acm Acm
    )
    { }

    /// <summary>
    /// Команда перевода точки доступа в новый режим
    /// </summary>
    public record struct OpenCommand
    {
        /// <summary>
        /// The "exdev" value must match the JsonPropertyName of Exdev below.
        /// </summary>
        [JsonPropertyName("control")]
        public string Control => "exdev";

        /// <summary>
        /// Unlike the positional commands, this payload is set after construction. If it is never
        /// assigned, the default value of Exdev is sent.
        /// </summary>
        [JsonPropertyName("exdev")]
        public Exdev Exdev { get; set; }
    }

    /// <summary>
    /// Результат выполнения команды
    /// </summary>
    public record struct ExecResult(
        [property: JsonPropertyName("exdev")]
        string Exdev
    )
    { }

    /// <summary>
    /// Ответ на команду Open
    /// </summary>
    public record struct OpenResult(
        [property: JsonPropertyName("result")]
        ExecResult Result,
        [property: JsonPropertyName("exdev")]
        Exdev Exdev
    )
    { }

    /// <summary>
    /// Команда управления пультом
    /// </summary>
    public record struct Pad(
    [property: JsonPropertyName("activate")]
    bool Activate,
    [property: JsonPropertyName("number")]
    int Number,
    [property: JsonPropertyName("time")]
    int Time
    )
    { }
}
