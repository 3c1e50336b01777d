/*
 * Argument of the backup restore command: the backup file name, which JSON input must include.
 */
using Newtonsoft.Json;

namespace Brivimex.Service.Archive.Commands;

[Name(Brivimex.Service.Archive.ArchiveAPI.Commands.BackupRestore)]
public class BackupRestoreArguments
{
  [JsonProperty(PropertyName = "file_name")]
  [JsonRequired]
  public string FileName { get; set; }
}
