/*
 * Arguments for the "backup" command. When entries_trim is given, its keep period defaults to six
 * months unless the JSON sets one.
 */
using Newtonsoft.Json;
using NodaTime;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("backup")]
	public class BackupArguments
	{
		[JsonProperty(PropertyName = "entries_trim")]
		public EntriesTrimParameters EntriesTrim { get; set; }

		public class EntriesTrimParameters
		{
			[JsonProperty(PropertyName = "entries_keep_for_period")]
			public Period EntriesKeepForPeriod { get; set; } = new PeriodBuilder() { Months = 6 }.Build();
		}
	}
}
