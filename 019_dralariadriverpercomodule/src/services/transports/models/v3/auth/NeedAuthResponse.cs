using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.auth
{
    /// <summary>
    /// Need auth from device
    /// </summary>
    /// <param name="Event">Event</param>
    /// <param name="NeedAuth">Need auth setting</param>
    public record NeedAuthResponse(
            [property: JsonPropertyName("event")] string Event,
            [property: JsonPropertyName("need_auth")] NeedAuth NeedAuth
        );
}
