/*
 * Service settings read from JSON under snake_case keys. Each property starts with a default, and
 * that default stays in place when its key is absent from the input.
 */
using System;

using Newtonsoft.Json;

using Brivimex;

namespace Brivimex.Service.NCPort.Configuration
{
    public class NCPortServiceConfiguration
    {
        [JsonProperty(PropertyName = "command_timeout")]
        public TimeSpan CommandTimeout { get; set; } = TimeSpan.FromSeconds(5);

        [JsonProperty(PropertyName = "command_retry_count")]
        public int CommandRetryCount { get; set; } = 3;

        [JsonProperty(PropertyName = "keepalive_interval")]
        public TimeSpan KeepAliveInterval { get; set; } = TimeSpan.FromSeconds(3);

        /// <summary>
        /// The default of 12 s equals four of the default 3 s keepalive intervals.
        /// </summary>
        [JsonProperty(PropertyName = "not_respond_interval")]
        public TimeSpan NotRespondInterval { get; set; } = TimeSpan.FromSeconds(12);

        [JsonProperty(PropertyName = "port_poke_interval")]
        public TimeSpan PortPokeInterval { get; set; } = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// On unless the configuration sets it false.
        /// </summary>
        [JsonProperty(PropertyName = "legacy_protocol_mode")]
        public bool LegacyProtocolMode { get; set; } = true;
    }
}
