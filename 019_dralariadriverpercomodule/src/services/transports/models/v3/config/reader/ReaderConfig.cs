/*
 * Carries one reader's settings as snake_case JSON fields. Apart from the byte Number, every
 * value, the ports included, is a nullable string, so keys missing from the JSON stay null.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.reader;

public record struct ReaderConfig
{
    /// <summary>
    /// A byte, so a JSON number outside 0 to 255 fails deserialization instead of wrapping around.
    /// </summary>
    [JsonPropertyName("number")]
    public byte Number { get; set; }
    
    [JsonPropertyName("type")]
    public string? Type { get; set; }
    
    [JsonPropertyName("port")]
    public string? Port { get; set; }
    
    [JsonPropertyName("exdev_number")]
    public string? ExdevNumber { get; set; }
    
    [JsonPropertyName("exdev_direction")]
    public string? ExdevDirection { get; set; }

    [JsonPropertyName("server_addr")]
    public string? ServerAddr { get; set; }

    /// <summary>
    /// Held as a string like Port, so any numeric use needs parsing first.
    /// </summary>
    [JsonPropertyName("server_port")]
    public string? ServerPort { get; set; }

    [JsonPropertyName("user")]
    public string? User { get; set; }

    [JsonPropertyName("password")]
    public string? Password { get; set; }

    [JsonPropertyName("lane")]
    public string? Lane { get; set; }

    [JsonPropertyName("motion")]
    public string? Motion { get; set; }

    [JsonPropertyName("channel")]
    public string? Channel { get; set; }

    [JsonPropertyName("ssl")]
    public string? Ssl { get; set; }

    [JsonPropertyName("sensor_position")]
    public string? SensorPosition { get; set; }

    [JsonPropertyName("template_format")]
    public string? TemplateFormat { get; set; }
}
