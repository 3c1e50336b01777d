using Newtonsoft.Json;

namespace System.Json.Serialization
{
    /// <summary>
    /// Writes a MonthDay as its "MM-DD" string and reads it back.
    /// </summary>
    public class MonthDayJsonConverter : JsonConverter<MonthDay>
    {
        public override MonthDay ReadJson(JsonReader reader, Type objectType, MonthDay existingValue, bool hasExistingValue, JsonSerializer serializer) => MonthDay.Parse(reader.Value.As<string>());

        public override void WriteJson(JsonWriter writer, MonthDay value, JsonSerializer serializer) => writer.WriteValue(value.ToString());
    }
}
