/*
 * Payload of the backup-restored event: the backup file and its entry count, both JsonRequired, so
 * deserialization fails without either; unlike the created event it has no deleted count.
 */
using Newtonsoft.Json;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.VisitorControl.Events
{
	[Name(VisitorControlAPI.Events.BackupRestored)]
	public class BackupRestoredEvent
	{
		//
		// File
		//

		[JsonProperty(PropertyName = "file")]
		[JsonRequired]
		public FileDto File { get; set; }

		//
		// EntriesCount
		//

		[JsonProperty(PropertyName = "entries_count")]
		[JsonRequired]
		public long EntriesCount { get; set; }
	} // BackupRestoredEvent
} // Brivimex.Service.VisitorControl.Events
