/*
 * Shared connected, enabled and orphaned flags. Enabled is nullable, so null is a value of its own
 * when derived states compare it.
 */
using Newtonsoft.Json;

namespace Brivimex.LogicalDevice.States
{
    public class LogicalDeviceBaseState
    {
        [JsonProperty(PropertyName = "connected")]
        public bool Connected { get; set; }

        [JsonProperty(PropertyName = "enabled")]
        public bool? Enabled { get; set; }

        [JsonProperty(PropertyName = "orphaned")]
        public bool Orphaned { get; set; }
    }
}
