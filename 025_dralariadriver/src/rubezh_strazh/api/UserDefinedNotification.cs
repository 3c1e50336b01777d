/*
 * Json.NET model of a notification rule, identified by uuid, that requires a notification type and
 * a state description.
 */
using Newtonsoft.Json;

namespace dralaria.driver.rubezh_strazh.api
{
    public class UserDefinedNotification : IIdentifiable
    {
        [JsonProperty("uuid", Required = Required.Always)]
        public string Uuid { get; set; }

        [JsonProperty("sensor_type", Required = Required.Default)]
        public string SensorType { get; set; }

        [JsonProperty("notification_type", Required = Required.Always)]
        public string NotificationType { get; set; }

        [JsonProperty("state_description", Required = Required.Always)]
        public string StateDescription { get; set; }


        [JsonProperty("guarded_access_point", Required = Required.Default)]
        public string GuardedAccessPoint { get; set; }

        /// <summary>
        /// A plain int, so an absent error_code reads as 0, unlike NotificationEvent, whose
        /// nullable code keeps absence distinct from zero.
        /// </summary>
        [JsonProperty("error_code", Required = Required.Default)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Stays null when signal_input_devices is absent.
        /// </summary>
        [JsonProperty("signal_input_devices", Required = Required.Default)]
        public string[] SignalInputDevices { get; set; }

    }
}
