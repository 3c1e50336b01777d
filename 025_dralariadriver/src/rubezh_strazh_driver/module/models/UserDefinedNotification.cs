/*
 * Custom notification tied to a sensor type, a guarded access point and signal input devices, with
 * a state description and an error code.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public class UserDefinedNotification : IIdentifiable
{
    [JsonProperty("uuid", Required = Required.Always)]
    public string Uuid { get; set; } = string.Empty;
    /// <summary>
    /// These optional keys have no NullValueHandling, so a JSON null overwrites the empty default
    /// with null, and a null property is written out as null.
    /// </summary>
    [JsonProperty("sensor_type", Required = Required.Default)]
    public string SensorType { get; set; } = string.Empty;
    [JsonProperty("notification_type", Required = Required.Always)]
    public string NotificationType { get; set; } = string.Empty;
    [JsonProperty("state_description", Required = Required.Always)]
    public string StateDescription { get; set; } = string.Empty;
    [JsonProperty("guarded_access_point", Required = Required.Default)]
    public string GuardedAccessPoint { get; set; } = string.Empty;
    [JsonProperty("error_code", Required = Required.Default)]
    public int ErrorCode { get; set; } = 0;
    /// <summary>
    /// Starts as an empty array rather than null.
    /// </summary>
    [JsonProperty("signal_input_devices", Required = Required.Default)]
    public string[] SignalInputDevices { get; set; } = [];
}
