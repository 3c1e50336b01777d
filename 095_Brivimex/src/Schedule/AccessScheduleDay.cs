/*
 * Holds one date of an access schedule with its time-of-day intervals, kept in a SortedSet so they
 * stay ordered and equal ones collapse. Constructors accept NodaTime, DateTime or string forms of
 * the date and intervals. Equality and the hash combine the date with the deep content of the set,
 * and Contains answers whether a time falls inside any interval.
 */
using NodaTime;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Schedule
{
	public class AccessScheduleDay : IEquatable<AccessScheduleDay>
	{
		[JsonProperty(PropertyName = "intervals")]
		public SortedSet<LocalTimeInterval> Intervals { get; } = new SortedSet<LocalTimeInterval>();

		public AccessScheduleDay()
		{
		}

		public AccessScheduleDay(DateTime date, IEnumerable<LocalTimeInterval> intervals)
		{
			Date = LocalDate.FromDateTime(date);
			Intervals.AddRange(intervals);
		}

		public AccessScheduleDay(LocalDate date, IEnumerable<LocalTimeInterval> intervals)
		{
			Date = date;
			Intervals.AddRange(intervals);
		}

		public AccessScheduleDay(string date, IEnumerable<string> intervals)
		{
			Date = date.ToISO8601Date().ToNodaLocalDate();
			Intervals.AddRange(intervals.Select(x => (LocalTimeInterval)x));
		}

		[JsonProperty(PropertyName = "date")]
		public LocalDate Date { get; set; }

		public override bool Equals(object obj) => Equals(obj as AccessScheduleDay);

		public bool Equals(AccessScheduleDay other)
		{
			if (other.IsNull()) return false;
			if (this == other) return true;

			return (Date.Equals(other.Date) &&
				Intervals.EqualsDeep(other.Intervals));
		}

		public override int GetHashCode() => (Date, Intervals).GetHashCodeStable();

		/// <summary>
		/// An empty day contains no time, so this returns false.
		/// </summary>
		public bool Contains(LocalTime value) => Intervals.Any(x => x.Contains(value));

		public class ByDateComparer : IComparer<AccessScheduleDay>
		{
			private readonly bool _descening;

			public ByDateComparer(bool descending = false)
			{
				_descening = descending;
			}

			/// <summary>
			/// Multiplying by -1 flips the date order for descending sorts.
			/// </summary>
			public int Compare(AccessScheduleDay lhs, AccessScheduleDay rhs) => lhs.Date.CompareTo(rhs.Date) * (_descening ? -1 : 1);
		}
	}
}
