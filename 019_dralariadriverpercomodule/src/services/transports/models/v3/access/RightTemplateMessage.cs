namespace dralaria.driver.perco.module.services.transports.models.v3.access;
using System.Text.Json.Serialization;

/// <summary>
/// Message sent to the controller. Set carries the action name, and RightTemplate is serialized
/// under "right_template" using the property names declared on the struct. Record equality compares
/// RightTemplate through its IEquatable value equality.
/// </summary>
public record RightTemplateMessage(string Set, RightTemplate RightTemplate)
{
    /// <summary>
    /// To set action
    /// </summary>
    [JsonPropertyName("set")]
    public string Set { get; init; } = Set;

    /// <summary>
    /// To set right template object
    /// </summary>
    [JsonPropertyName("right_template")]
    public RightTemplate RightTemplate { get; init; } = RightTemplate;
}

/// <summary>
/// Answer from the controller. It uses the same "right_template" key as the outgoing message but
/// holds a string rather than an object, so it cannot be deserialized as RightTemplateMessage or
/// the other way round.
/// </summary>
public record RightTemplateAnswer(string RightTemplate)
{
    /// <summary>
    /// This key has to match the controller's reply. Renaming it leaves RightTemplate null after
    /// deserialization, with no error.
    /// </summary>
    [JsonPropertyName("right_template")]
    public string RightTemplate { get; init; } = RightTemplate;
}

/// <summary>
/// Pairs the controller's answer with the template that was sent, so a reply can be matched to its
/// request. Answer may be null if the reply had no "answer" key.
/// </summary>
public record RightTemplateResult(RightTemplateAnswer Answer, RightTemplate RightTemplate)
{
    /// <summary>
    /// RightTemplate answer result
    /// </summary>
    [JsonPropertyName("answer")]
    public RightTemplateAnswer Answer { get; init; } = Answer;

    /// <summary>
    /// Sended right template object
    /// </summary>
    [JsonPropertyName("right_template")]
    public RightTemplate RightTemplate { get; init; } = RightTemplate;
}
