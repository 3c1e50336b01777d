/*
 * Service settings. complete_expired_schedule must be present in the JSON, and it defaults to a
 * once-a-minute recurrence on construction.
 */
using Newtonsoft.Json;
using Brivimex.Scheduler;

namespace Brivimex.Service.VisitorControl.Configuration
{
	public class VisitorControlServiceConfiguration
	{
		[JsonProperty(PropertyName = "complete_expired_schedule"), JsonRequired]
		public RecurrenceRule CompleteExpiredSchedule { get; set; } = new RecurrenceRule()
		{
			Rule = "FREQ=MINUTELY;INTERVAL=1",
		};
	}
}
