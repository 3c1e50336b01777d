using Newtonsoft.Json;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.Archive.Events;

/// <summary>
/// Same shape as BackupRestoreResponse. Both fields are required, so deserialization fails when
/// either is missing.
/// </summary>
[Name("backup_restored")]
public class BackupRestoredEvent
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
