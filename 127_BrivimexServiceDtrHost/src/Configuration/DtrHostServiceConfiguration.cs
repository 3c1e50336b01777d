/*
 * Service settings: PnPInterval is read from the "pnp_interval" JSON key as an ISO 8601 duration
 * and defaults to three seconds.
 */
using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.Service.DtrHost.Configuration;

public class DtrHostServiceConfiguration
{
    [JsonProperty(PropertyName = "pnp_interval"), JsonConverter(typeof(TimeSpanISO8601JsonConverter))]
    public TimeSpan PnPInterval { get; set; } = TimeSpan.FromSeconds(3);
}
