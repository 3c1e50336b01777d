/*
 * Models a one-field JSON request whose string is written under the "get" key, and which
 * Deconstruct unpacks positionally.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct GetSysTimeMessage
{
    [JsonPropertyName("get")]
    public string Get { get; set; }

    public GetSysTimeMessage(string Get)
    {
        this.Get = Get;
    }

    public readonly void Deconstruct(out string Get)
    {
        Get = this.Get;
    }
}
