/*
 * Result of "backup_restore": the restored file and its entry count. Both are required, so
 * deserializing fails when either field is missing.
 */
using Newtonsoft.Json;
using Brivimex.Service.FileManager;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("backup_restore")]
	public class BackupRestoreResponse
	{
		[JsonProperty(PropertyName = "file"), JsonRequired]
		public FileDto File { get; set; }

		[JsonProperty(PropertyName = "entries_count"), JsonRequired]
		public long EntriesCount { get; set; }

	}
}
