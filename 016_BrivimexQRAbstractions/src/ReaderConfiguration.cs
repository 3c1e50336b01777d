/*
 * Describes how a reader drives its light, aiming and sensor level, and can be built from separate
 * values or copied from another instance.
 */
using Newtonsoft.Json;

namespace Brivimex.QR.Abstractions
{
    public class ReaderConfiguration
    {
        [JsonProperty(PropertyName = "reader_light_type")]
        public LightType LightType { get; set; }

        [JsonProperty(PropertyName = "reader_aiming_type")]
        public AimingType AimingType { get; set; }

        /// <summary>
        /// As a ushort, the level is limited to 0 through 65535.
        /// </summary>
        [JsonProperty(PropertyName = "sensor_level")]
        public ushort SensorLevel { get; set; }

        public ReaderConfiguration() { }

        /// <summary>
        /// Parameters come as aiming then light, the reverse of the property order, so named
        /// arguments help avoid swapping them.
        /// </summary>
        public ReaderConfiguration(AimingType aimingType, LightType lightType, ushort sensorLevel)
        {
            LightType = lightType;
            AimingType = aimingType;
            SensorLevel = sensorLevel;
        }

        /// <summary>
        /// A null source leaves every property at its default: both enums hold zero and SensorLevel
        /// is 0.
        /// </summary>
        public ReaderConfiguration(ReaderConfiguration readerConfiguration)
        {
            if (readerConfiguration == null)
                return;

            LightType = readerConfiguration.LightType;
            AimingType = readerConfiguration.AimingType;
            SensorLevel = readerConfiguration.SensorLevel;
        }
    }
}
