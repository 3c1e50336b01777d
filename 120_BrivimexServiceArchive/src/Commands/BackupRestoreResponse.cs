using Newtonsoft.Json;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.Archive.Commands;

/// <summary>
/// Reply to the restore command. EntriesCount counts the entries that were restored, not every
/// entry in the file.
/// </summary>
[Name(Brivimex.Service.Archive.ArchiveAPI.Commands.BackupRestore)]
public class BackupRestoreResponse
{
  /// <summary>
  /// File that was used for restore.
  /// </summary>
  [JsonProperty(PropertyName = "file")]
  [JsonRequired]
  public FileDto File { get; set; }

  /// <summary>
  /// Number of restored entries.
  /// </summary>
  [JsonProperty(PropertyName = "entries_count")]
  [JsonRequired]
  public long EntriesCount { get; set; }
}
