/*
 * Service settings read from JSON: a cloud host and port plus two polling intervals that have
 * defaults.
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Service.LicenseManager;

public class LicenseManagerServiceConfiguration
{
    [JsonProperty(PropertyName = "cloud_host")]
    public string CloudHost { get; set; }

    [JsonProperty(PropertyName = "cloud_port")]
    public uint CloudPort { get; set; }

    /// <summary>
    /// Newtonsoft reads TimeSpan as a string such as 00:00:03, which is this three-second default,
    /// used when the key is absent.
    /// </summary>
    [JsonProperty(PropertyName = "license_check_interval")]
    public TimeSpan LicenseCheckInterval { get; set; } = TimeSpan.FromSeconds(3);

    [JsonProperty(PropertyName = "license_check_updates_interval")]
    public TimeSpan LicenseCheckUpdatesInterval { get; set; } = TimeSpan.FromMinutes(1);
}
