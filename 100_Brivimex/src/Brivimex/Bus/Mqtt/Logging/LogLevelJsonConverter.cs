/*
 * Makes Newtonsoft.Json read and write LogLevel as its short name through
 * LogLevelGeneralRepresentation, so Warning becomes "warning".
 */
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Bus.Mqtt.Logging
{
    public class LogLevelJsonConverter : JsonConverter<LogLevel>
    {
        /// <summary>
        /// A JSON number such as 3 becomes the text "3" and is rejected by FromString.
        /// </summary>
        public override LogLevel ReadJson(JsonReader reader, System.Type objectType, LogLevel existingValue, bool hasExistingValue, JsonSerializer serializer) => LogLevelGeneralRepresentation.FromString(JToken.Load(reader).ToString());

        public override void WriteJson(JsonWriter writer, LogLevel value, JsonSerializer serializer) => JToken.FromObject(LogLevelGeneralRepresentation.ToString(value)).WriteTo(writer);
    }
}
