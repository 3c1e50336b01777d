/*
 * Holds one fpreader entry of the v3 state. System.Text.Json binds each property to the lowercase
 * key in its attribute, and keys missing from the JSON leave 0 or null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

public record struct Fpreader
{
    [JsonPropertyName("port")]
    public int Port { get; set; }

    /// <summary>
    /// Total, used and free are read as separate integers, and nothing here checks that they agree.
    /// </summary>
    [JsonPropertyName("total")]
    public int Total { get; set; }

    [JsonPropertyName("used")]
    public int Used { get; set; }

    [JsonPropertyName("free")]
    public int Free { get; set; }

    [JsonPropertyName("model")]
    public string Model { get; set; }

    [JsonPropertyName("serial")]
    public string Serial { get; set; }

    [JsonPropertyName("link")]
    public string Link { get; set; }
}
