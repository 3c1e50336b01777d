/*
 * Builds ApiTimeZone values for the device API by walking every ActiveDay value except Never, in
 * the order Enum.GetValues returns them. Everyday gets DayIndex 0. Every other value takes a
 * counter that starts at 1 and advances once per non-Never value, Everyday included.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.driver.zkteco.module.services.api.models;

namespace dralaria.driver.zkteco.module.extensions;

internal static class TimeZoneExt
{
	/// <summary>
	/// Gives one 00:00–23:59 interval per day value, all with Id "always".
	/// </summary>
	internal static ApiTimeZone GetAlwaysApiTimeZone()
	{
		IEnumerable<ApiInterval> apiIntervals = [];
		var dayIndex = 1;
		foreach (var day in Enum.GetValues(typeof(ActiveDay)))
		{
			if ((ActiveDay)day == ActiveDay.Never) continue;

			var aInterval = new ApiInterval
			{
				Id = "always",
				Begin = new TimeOnly(hour: 0, minute: 0),
				End = new TimeOnly(hour: 23, minute: 59),
				DayIndex = (ActiveDay)day == ActiveDay.Everyday ? 0 : dayIndex,
			};

			apiIntervals = apiIntervals.Append(aInterval);
			dayIndex += 1;
		}


		return new ApiTimeZone(Id: "always", Intervals: apiIntervals.ToArray());
	}

	internal static ApiTimeZone ToApiTimeZone(this Timezone timeZone)
	{
		IEnumerable<ApiInterval> apiIntervals = [];
		var dayIndex = 1;
		foreach (var day in Enum.GetValues(typeof(ActiveDay)))
		{
			if ((ActiveDay)day == ActiveDay.Never) continue;

			// HasFlag matches Everyday only when an interval's Days contain all of Everyday's
			// bits. An interval spanning several days is emitted once per matching day value, at
			// most three per day.
			var intervals = timeZone.Intervals
				.Where(x => x.Days.HasFlag((ActiveDay)day))
				.Take(3);

			foreach (var interval in intervals)
			{
				var aInterval = new ApiInterval
				{
					Id = interval.Uid,
					Begin = new TimeOnly(interval.Begin.Hour, interval.Begin.Minute),
					End = new TimeOnly(interval.End.Hour, interval.End.Minute),
					DayIndex = (ActiveDay)day == ActiveDay.Everyday ? 0 : dayIndex,
				};

				apiIntervals = apiIntervals.Append(aInterval);
			}

			dayIndex += 1;
		}

		return new ApiTimeZone(timeZone.Uid, apiIntervals.ToArray());
	}
}
