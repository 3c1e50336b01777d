/*
 * Result of the "backup" command, holding the written file and the entry counts.
 */
using Newtonsoft.Json;
using Brivimex.Service.FileManager;
using Brivimex.Service.FileManager.Dto;
using System.ComponentModel;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("backup")]
	public class BackupResponse
	{
		[JsonProperty(PropertyName = "file"), JsonRequired]
		public FileDto File { get; set; }

		[JsonProperty(PropertyName = "entries_count"), JsonRequired]
		public long EntriesCount { get; set; }

		/// <summary>
		/// IgnoreAndPopulate leaves out a zero count when writing, and fills in 0 when the field is
		/// absent on reading.
		/// </summary>
		[JsonProperty(PropertyName = "entries_deleted_count", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
		[DefaultValue(0L)]
		public long EntriesDeletedCount { get; set; }
	}
}
