/*
 * Parses a comma-separated event line of date, time, Rubezh id, zone id and event id into a
 * ResponseEvent with a local DateTime.
 */
using System;

namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseEvent(DateTime Time, int RubezhId, int ZoneId, int EventId)
	{
		public static string Pattern
			=> @"^\d*,\d*,\d*,\d*,\S*";

		public static ResponseEvent Create(string s)
		{
			string[] fields = s.Split(',');
			// The date and time fields are joined so the offsets read day at 0, month at 2, year
			// at 4, hour at 8, minute at 10 and second at 12, which needs at least 14 digits.
			string dateTime = fields[0] + fields[1];

			DateTime time = new DateTime(
				int.Parse(dateTime.Substring(4, 4)),
				int.Parse(dateTime.Substring(2, 2)),
				int.Parse(dateTime.Substring(0, 2)),
				int.Parse(dateTime.Substring(8, 2)),
				int.Parse(dateTime.Substring(10, 2)),
				int.Parse(dateTime.Substring(12, 2)),
				DateTimeKind.Local);

			return new ResponseEvent
			{
				Time = time,
				RubezhId = int.Parse(fields[2]),
				ZoneId = int.Parse(fields[3]),
				EventId = int.Parse(fields[4]),
			};
		}
	}
}
