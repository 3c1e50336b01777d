/*
 * Request body that names a door and a lock or unlock method, plus a random access id.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models;

public record LockUnlockDoorRequest : BaseRequest
{
    /// <summary>
    /// Drawn per instance from 1000 to 9998.
    /// </summary>
    [JsonPropertyName("access_id")]
    public int AccessId = new Random().Next(1000, 9999);

    [JsonPropertyName("method")]
    public string Method;
    [JsonPropertyName("door_name")]
    public string DoorId;

    public LockUnlockDoorRequest(string id, string method)
    {
        DoorId = id;
        Method = method;
    }
}
