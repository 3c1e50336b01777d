/*
 * Records that bind the JSON credentials configuration: a channel with endpoint and SSL settings,
 * plus API-key authentication.
 */
using System.Text.Json.Serialization;

namespace dralaria.boilerplate.client.module.credentials
{
    public record Channel(
        [property: JsonPropertyName("serverEndpoint")] string ServerEndpoint,
        [property: JsonPropertyName("sslCredentials")]
        SslCredentials
            SslCredentials);

    public record SslCredentials(
        [property: JsonPropertyName("pemRootCerts")]
        string PemRootCerts,
        [property: JsonPropertyName("serverNameOverride")]
        string ServerNameOverride);

    /// <summary>
    /// Key becomes the metadata header name and Value becomes its value on every authenticated
    /// call.
    /// </summary>
    public record ApiKeyAuth([property: JsonPropertyName("key")] string Key,
        [property: JsonPropertyName("value")] string Value);

    public record Auth([property: JsonPropertyName("apiKeyAuth")] ApiKeyAuth ApiKeyAuth);

    /// <summary>
    /// BaseGrpcClient reads this through IOptions, so Auth must be set whenever a TLS channel is
    /// built.
    /// </summary>
    public class Credentials
    {
        public Auth Auth { get; set; }

        public Channel Channel { get; set; }
    }
}
