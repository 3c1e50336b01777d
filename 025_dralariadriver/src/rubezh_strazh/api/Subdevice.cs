/*
 * JSON shape of one subdevice bound to an access point. The subdevice is one of the kinds listed
 * in the comment on Type. Type, name, address and access_point are required; status, notification,
 * state, control and use flags are optional.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api;

public class Subdevice
{
    // SIDE_A_READER / SIDE_B_READER / SIDE_B_CARD_BOX_READER / SIDE_B_CARD_BOX_SENSOR / SIDE_B_CARD_BOX_LOCK
    // SIDE_A_LOCK / SIDE_B_LOCK / SIDE_A_OPEN_SENSOR / SIDE_B_OPEN_SENSOR / REMOTE_BUTTON_SIDE_A / REMOTE_BUTTON_SIDE_B
    // REMOTE_BUTTON_CORRIDOR / OPEN_BUTTON / SIDE_A_SIDE_ALARM_SENSOR / SIDE_B_SIDE_ALARM_SENSOR
    [JsonProperty("type", Required = Required.Always)]
    public string Type { get; set; }

    [JsonProperty("name", Required = Required.Always)]
    public string Name { get; set; }

    [JsonProperty("address", Required = Required.Always)]
    public string Address { get; set; }

    [JsonProperty("access_point", Required = Required.Always)]
    public string AccessPoint { get; set; }

    [JsonProperty("error_status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? ErrorStatus { get; set; } // "OK" / "SHORT_CUTTING" / "BREAK"

    [JsonProperty("notification", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? Notification { get; set; } // "ENABLED" / "DISABLED"

    [JsonProperty("state", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public string? State { get; set; }

    /// <summary>
    /// A non-nullable bool with Required.Default: a missing key leaves it false, while a JSON null
    /// fails to convert and throws.
    /// </summary>
    [JsonProperty("control", Required = Required.Default)]
    public bool Control { get; set; }

    /// <summary>
    /// Unlike Control, this is nullable, so "not sent" stays separate from false.
    /// </summary>
    [JsonProperty("is_in_use", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    public bool? IsInUse { get; set; }

}
