/*
 * A door status row whose flags and times stay as strings, with door id reference types in a
 * string form and a long form.
 */
using System.Text.Json.Serialization;
using dralaria.driver.suprema.module.api.client;

namespace dralaria.driver.suprema.module.api.models.doors;

public class DoorStatusRow
{
    [JsonPropertyName("door_id")]
    public DoorIdRef? Door_id { get; set; }

    [JsonPropertyName("opened")]
    public string? Opened { get; set; }

    [JsonPropertyName("unlocked")]
    public string? Unlocked { get; set; }

    [JsonPropertyName("last_open_time")]
    public string? Last_open_time { get; set; }

    [JsonPropertyName("alarm")]
    public string? Alarm { get; set; }

    [JsonPropertyName("status")]
    public string? Status { get; set; }
}

/// <summary>
/// Keeps the door id as the raw string, unlike DoorIdRow, which converts it to a long.
/// </summary>
public class DoorIdRef
{
    [JsonPropertyName("id")]
    public string? Id { get; set; }
}

public class DoorIdRow
{
    // The door id arrives as a JSON string; JsonStringLongConverter reads it into a long.
    [JsonPropertyName("id")]
    [JsonConverter(typeof(JsonStringLongConverter))]
    public long Id { get; set; }
}
