/*
 * Converts AccessScheduleCycle to and from a JSON object holding "interval" and "days". Reading
 * fills the nested ScheduleCycleStorage, whose attributes make the interval mandatory, and then
 * builds the cycle through its constructor. Writing emits both properties under the same
 * constants, so the two directions stay matched.
 */
using Newtonsoft.Json;
using NodaTime;
using System;
using System.Collections.Generic;

namespace Brivimex.Schedule
{
	public class AccessScheduleCycleJsonConverter : JsonConverter<AccessScheduleCycle>
	{
		public const string IntervalPropertyName = "interval";
		public const string DaysPropertyName = "days";

		public override AccessScheduleCycle ReadJson(JsonReader reader, Type objectType, AccessScheduleCycle existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			var x = serializer.Deserialize<ScheduleCycleStorage>(reader);

			// A JSON null gives a null storage object, so null comes back instead of a cycle.
			return x.IsNotNull() ? new AccessScheduleCycle(x.Interval, x.Days) : null;
		}

		public override void WriteJson(JsonWriter writer, AccessScheduleCycle value, JsonSerializer serializer)
		{
			writer.WriteStartObject();

			writer.WritePropertyName(IntervalPropertyName);
			serializer.Serialize(writer, value.Interval);

			writer.WritePropertyName(DaysPropertyName);
			serializer.Serialize(writer, value.Days);

			writer.WriteEndObject();
		}

		public class ScheduleCycleStorage
		{
			[JsonProperty(PropertyName = IntervalPropertyName)]
			[JsonRequired]
			public LocalDateInterval Interval { get; set; }

			[JsonProperty(PropertyName = DaysPropertyName)]
			public List<AccessScheduleCycleDay> Days { get; set; }
		}
	}
}
