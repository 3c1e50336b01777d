/*
 * Writes a cycle day as a bare JSON array of its intervals and reads it back from such an array,
 * leaving each interval's format to the serializer's handling of LocalTimeInterval.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NodaTime;

namespace Brivimex.Schedule
{
    public class AccessScheduleCycleDayJsonConverter : JsonConverter<AccessScheduleCycleDay>
    {
        public override AccessScheduleCycleDay ReadJson(JsonReader reader, Type objectType, AccessScheduleCycleDay existingValue, bool hasExistingValue, JsonSerializer serializer) =>
            new AccessScheduleCycleDay(serializer.Deserialize<List<LocalTimeInterval>>(reader));

        public override void WriteJson(JsonWriter writer, AccessScheduleCycleDay value, JsonSerializer serializer) =>
            serializer.Serialize(writer, value.Intervals);
    }
}
