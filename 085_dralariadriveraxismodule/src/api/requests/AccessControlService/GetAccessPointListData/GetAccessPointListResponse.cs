/*
 * Reply shape that maps the JSON "AccessPoint" array to a list, which stays empty when the key is
 * missing.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;

public record GetAccessPointListResponse
{
    [JsonPropertyName("AccessPoint")]
    public List<AccessPoint> AccessPoints { get; set; } = new();
}
