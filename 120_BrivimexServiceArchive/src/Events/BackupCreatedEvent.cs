using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.Archive.Events;

/// <summary>
/// Mirrors BackupResponse field for field. EntriesDeletedCount is left out of the JSON when zero
/// and read back as zero when absent, so zero also covers a backup without trim.
/// </summary>
[Name("backup_created")]
public class BackupCreatedEvent
{
  /// <summary>
  /// Created file.
  /// </summary>
  [JsonProperty(PropertyName = "file")]
  [JsonRequired]
  public FileDto File { get; set; }
  
  /// <summary>
  /// Number of archived entries.
  /// </summary>
  [JsonProperty(PropertyName = "entries_count")]
  [JsonRequired]
  public long EntriesCount { get; set; }

  /// <summary>
  /// Number of archived entries that are deleted by trim parameters.
  /// </summary>
  /// <remarks>
  /// Check <see cref="Commands.BackupArguments.EntriesTrim"/>.
  /// </remarks>
  [JsonProperty(PropertyName = "entries_deleted_count", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
  [DefaultValue((long) 0)]
  public long EntriesDeletedCount { get; set; }
}
