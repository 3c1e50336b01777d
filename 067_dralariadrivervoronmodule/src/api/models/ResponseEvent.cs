using System;

namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseEvent(DateTime Time, int RubezhId, int ZoneId, int EventId)
	{
		public static string Pattern
			=> @"^\d*,\d*,\d*,\d*,\S*";

		public static ResponseEvent Create(string s)
		{
			string[] u = s.Split(',');
			// The first two fields are joined, so a date of ddMMyyyy and a time of HHmmss form one
			// string, e.g. "01022024"+"134501".
			string x = u[0] + u[1];

			// The time is read as local; a field too short or not numeric throws.
			DateTime time = new DateTime(
				int.Parse(x.Substring(4, 4)),
				int.Parse(x.Substring(2, 2)),
				int.Parse(x.Substring(0, 2)),
				int.Parse(x.Substring(8, 2)),
				int.Parse(x.Substring(10, 2)),
				int.Parse(x.Substring(12, 2)),
				DateTimeKind.Local);

			return new ResponseEvent
			{
				Time = time,
				RubezhId = int.Parse(u[2]),
				ZoneId = int.Parse(u[3]),
				EventId = int.Parse(u[4]),
			};
		}
	}
}
