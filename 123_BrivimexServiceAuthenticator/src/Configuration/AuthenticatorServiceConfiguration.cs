/*
 * Settings for the authenticator's higher-authority connection: endpoint, per-request timeout,
 * retry count and delay between retries, each with a default used when the object is built in
 * code.
 */
using System;
using System.Net;

using Newtonsoft.Json;


namespace Brivimex.Service.Authenticator.Configuration {
    public class AuthenticatorServiceConfiguration {

        [JsonProperty(PropertyName = "higher_authority")]
        public HigherAuthorityParameters HigherAuthority { get; set; } = new HigherAuthorityParameters();
    }

    public class HigherAuthorityParameters {

        [JsonProperty(PropertyName = "endpoint")]
        [JsonRequired]
        public IPEndPoint Endpoint { get; set; } = "127.0.0.1:8101".ToIPEndPoint();

        [JsonProperty(PropertyName = "request_timeout")]
        public TimeSpan RequestTimeout { get; set; } = TimeSpan.FromSeconds(5);

        [JsonProperty(PropertyName = "request_retry")]
        public int RequestRetry { get; set; } = 3;

        [JsonProperty(PropertyName = "request_retry_delay")]
        public TimeSpan RequestRetryDelay { get; set; } = TimeSpan.FromSeconds(1);
    }
}
