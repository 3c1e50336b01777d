/*
 * Request body that sets a door's access mode. Its method name is fixed here, while the lock
 * request takes it from the caller.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models;

public record SetAccessModeRequest : BaseRequest
{
    /// <summary>
    /// Ranges from 1000 to 9998, because the upper bound is exclusive.
    /// </summary>
    [JsonPropertyName("access_id")]
    public int AccessId = new Random().Next(1000, 9999);

    [JsonPropertyName("method")]
    public string Method = "SetAccessMode";
    [JsonPropertyName("door_name")]
    public string DoorId;
    [JsonPropertyName("mode")]
    public string Mode;

    public SetAccessModeRequest(string id, string mode)
    {
        DoorId = id;
        Mode = mode;
    }
}
