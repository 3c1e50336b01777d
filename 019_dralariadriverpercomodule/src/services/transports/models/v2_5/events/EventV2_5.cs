/*
 * Holds one event record exchanged as JSON, with each property bound to its snake_case key. Under
 * default options System.Text.Json throws if a JSON number arrives for a string field or a string
 * for an int field. A key that is absent leaves the property at its default: 0, null or false.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v2_5.events;

public record struct EventV2_5
{
    [JsonPropertyName("id")]
    public int Id { get; set; }

    /// <summary>
    /// Held as a 32-bit int, so a JSON number outside int range throws during deserialization
    /// instead of wrapping.
    /// </summary>
    [JsonPropertyName("date")]
    public int Date { get; set; }

    [JsonPropertyName("code")]
    public int Code { get; set; }

    [JsonPropertyName("time_violation")]
    public string TimeViolation { get; set; }

    [JsonPropertyName("category")]
    public int Category { get; set; }

    [JsonPropertyName("number")]
    public int Number { get; set; }

    [JsonPropertyName("dir")]
    public int Dir { get; set; }

    [JsonPropertyName("confirmation")]
    public string Confirmation { get; set; }

    [JsonPropertyName("verification")]
    public string Verification { get; set; }

    [JsonPropertyName("card")]
    public string Card { get; set; }

    [JsonPropertyName("uid")]
    public string Uid { get; set; }

    [JsonPropertyName("uid_confirm1")]
    public string UidConfirm1 { get; set; }

    [JsonPropertyName("uid_confirm2")]
    public string UidConfirm2 { get; set; }

    [JsonPropertyName("user_type")]
    public string UserType { get; set; }

    [JsonPropertyName("reason")]
    public string Reason { get; set; }

    /// <summary>
    /// Needs a JSON true or false.
    /// </summary>
    [JsonPropertyName("done")]
    public bool Done { get; set; }
}
