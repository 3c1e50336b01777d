/*
 * Binds the JSON "Door" array to a list of Door entries, empty by default.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;

public record GetDoorListResponse
{
    [JsonPropertyName("Door")]
    public List<Door> Doors { get; set; } = new List<Door>();
}
