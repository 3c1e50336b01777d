/*
 * JSON pair linking an access point uuid to a schedule uuid. A missing or null key makes
 * deserialization throw.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api;

public class AccessPointSchedule
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string AccessPointUuid { get; set; }

    [JsonProperty("schedule_uuid", Required = Required.Always)]
    public string ScheduleUuid { get; set; }

}
