/*
 * Encodes an indication request as three bytes: the LED flag, the beeper flag, and the duration in
 * tenths of a second. In JSON the duration is shown in ISO 8601 form.
 */
using System;
using System.Buffers.Binary;
using System.Json.Serialization;
using Newtonsoft.Json;

namespace Brivimex.Protocol.Dtr.PRP18.PacketData
{
    [Name("indication")]
    public class IndicationArguments : IBinaryProjectable
    {
        [JsonProperty(PropertyName = "use_led")]
        public Boolean UseLed { get; set; }
        [JsonProperty(PropertyName = "use_beeper")]
        public Boolean UseBeeper { get; set; }
        [JsonProperty(PropertyName = "duration")]
        [JsonConverter(typeof(TimeSpanISO8601JsonConverter))]
        public TimeSpan Duration { get; set; }

        public void ReadFrom(ref SpanReader reader)
        {
            UseLed = reader.ReadBool();
            UseBeeper = reader.ReadBool();
            // The single byte counts deciseconds, so 0 to 255 maps to 0 to 25.5 seconds; e.g. 15
            // becomes 1.5 seconds.
            Duration = reader.ReadByte().ToInt().DecisecondsToTimeSpan();
        }

        public void WriteTo(ref SpanWriter writer)
        {
            writer.Write(UseLed);
            writer.Write(UseBeeper);
            // Converts back to deciseconds, e.g. 1.5 seconds is written as 15.
            writer.Write(Duration.ToDeciseconds().ToByte());
        }
    }
}
