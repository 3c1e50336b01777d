/*
 * Carries only the light mode and sensor level, without aiming, under the JSON keys light and
 * sensor_level.
 */
using Newtonsoft.Json;

namespace Brivimex.QR.Abstractions
{
    public class ReaderLightConfiguration
    {
        [JsonProperty(PropertyName = "light")]
        public LightType Light { get; set; }

        [JsonProperty(PropertyName = "sensor_level")]
        public ushort SensorLevel { get; set; }
    }
}
