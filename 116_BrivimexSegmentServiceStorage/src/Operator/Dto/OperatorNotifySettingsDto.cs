using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.Operator.Dto
{
    /// <summary>
    /// Defines a notification settings entry identified by a required owner and key, with typed
    /// settings data that may be absent or null.
    /// </summary>
    public class OperatorNotifySettingsDto
    {
        [JsonProperty(PropertyName = "owner", Required = Required.Always)]
        public string Owner { get; set; }

        [JsonProperty(PropertyName = "key", Required = Required.Always)]
        public string Key { get; set; }

        [JsonProperty(PropertyName = "data")]
        public OperatorNotifySettingsDataDto Data { get; set; }
    }
}
