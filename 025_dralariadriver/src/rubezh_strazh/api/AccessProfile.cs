/*
 * JSON shape of an access profile: its uuid, its name and its list of access points with their
 * schedules. Every key is Required.Always, so a missing or null access_points key throws instead
 * of falling back to the empty-list default.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api;

public class AccessProfile : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string? Uuid { get; set; }

    [JsonProperty("name", Required = Required.Always)]
    public string? Name { get; set; }

    [JsonProperty("access_points", Required = Required.Always)]
    public ICollection<AccessPointSchedule>? AccessPoints { get; set; } = [];

}
