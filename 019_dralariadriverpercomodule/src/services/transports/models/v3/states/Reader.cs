/*
 * Holds one reader entry of the v3 state, bound by System.Text.Json to the snake_case keys in the
 * attributes.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.states;

public record struct Reader
{
    [JsonPropertyName("port")]
    public int Port { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("model")]
    public string Model { get; set; }

    [JsonPropertyName("hw_version")]
    public string HwVersion { get; set; }

    [JsonPropertyName("fw_version")]
    public string FwVersion { get; set; }

    [JsonPropertyName("server_addr")]
    public string ServerAddr { get; set; }

    /// <summary>
    /// ServerPort is a string, so the JSON must carry it quoted; with default options a bare number
    /// fails to deserialize.
    /// </summary>
    [JsonPropertyName("server_port")]
    public string ServerPort { get; set; }

    [JsonPropertyName("link")]
    public string Link { get; set; }
}
