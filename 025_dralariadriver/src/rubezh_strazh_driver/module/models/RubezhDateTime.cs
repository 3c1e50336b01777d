/*
 * Device clock settings: an NTP switch, an optional NTP server, a timestamp and a timezone held as
 * a plain string. Only ntp_server may be missing.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class RubezhDateTime
{
    [JsonProperty("ntp", Required = Required.Always)]
    public bool Ntp { get; set; } = false;
    [JsonProperty("ntp_server", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string NtpServer { get; set; } = string.Empty;
    [JsonProperty("timestamp", Required = Required.Always)]
    public long Timestamp { get; set; } = 0;
    [JsonProperty("timezone", Required = Required.Always)]
    public string Timezone { get; set; } = string.Empty;
}
