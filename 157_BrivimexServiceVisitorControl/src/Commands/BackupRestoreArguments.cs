/*
 * Arguments for "backup_restore", naming the required backup file to restore from.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.VisitorControl.Commands
{
	[Name("backup_restore")]
	public class BackupRestoreArguments
	{
		[JsonProperty(PropertyName = "file_name"), JsonRequired]
		public string FileName { get; set; }
	}
}
