using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access
{
    /// <summary>
    /// Packed options
    /// </summary>
    /// <param name="FirstPacket">First packets</param>
    /// <param name="LastPacket">Last packets</param>
    public record struct Options(
        [property: JsonPropertyName("first_packet")] bool FirstPacket,
        [property: JsonPropertyName("last_packet")] bool LastPacket
    );
}
