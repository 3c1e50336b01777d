/*
 * Describes one worktime correction read from JSON: when it starts, how long it lasts and its
 * interval type, all three mandatory.
 */
using Newtonsoft.Json;
using NodaTime;
using System;

namespace Brivimex.Schedule
{
	public class WorktimeFix
	{
		[JsonProperty(PropertyName = "start")]
		[JsonRequired]
		public LocalDateTime Start { get; set; }

		[JsonProperty(PropertyName = "duration")]
		[JsonRequired]
		public TimeSpan Duration { get; set; }

		[JsonProperty(PropertyName = "interval_type")]
		[JsonRequired]
		public WorktimeFixIntervalType IntervalType { get; set; }
	}
}
