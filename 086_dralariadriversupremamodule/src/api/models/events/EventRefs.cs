/*
 * Declares the small reference objects an event nests for its user, user group, device, door and
 * type. Every value is a string, photo_exists included, and the type is known only by its code.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models.events;

public class EventUserId
{
    [JsonPropertyName("user_id")]
    public string? User_id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }

    [JsonPropertyName("photo_exists")]
    public string? Photo_exists { get; set; }
}

public class EventUserGroupId
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class EventDeviceId
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class EventDoorId
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }

    [JsonPropertyName("name")]
    public string? Name { get; set; }
}

public class EventTypeId
{
    [JsonPropertyName("code")]
    public string? Code { get; set; }
}
