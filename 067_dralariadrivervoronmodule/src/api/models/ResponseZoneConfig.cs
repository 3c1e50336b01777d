/*
 * Parses zone data of the form states,name into a zone id, a name and an array of states.
 */
using System;
using System.Linq;

namespace dralaria.driver.voron.module.api.models
{
	public record struct ResponseZoneConfig(int ZoneId, string Name, int[] States)
	{
		public static ResponseZoneConfig Create(int zoneId, string data)
		{
			string[] fields = data.Split(',');

			int[] states = Array.Empty<int>();

			// A leading minus means the first field is one negative state, so "-1,Hall" gives
			// [-1]; otherwise it is a dash-separated list, so "2-5,Hall" gives [2,5].
			if (data.FirstOrDefault() == '-')
				states = new[] {int.Parse(fields[0])};
			else
			{
				string[] stateFields = fields[0].Split('-');
				states = stateFields.Select(x => int.Parse(x)).ToArray();
			}

			return new ResponseZoneConfig(zoneId, fields[1], states);
		}
	}
}
