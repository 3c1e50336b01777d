using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.Archive.Commands;

/// <summary>
/// Reply to the backup command. EntriesDeletedCount is omitted from the JSON when zero and
/// populated as zero when missing, so senders without the field still deserialize.
/// </summary>
[Name(Brivimex.Service.Archive.ArchiveAPI.Commands.Backup)]
public class BackupResponse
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
  /// Check <see cref="BackupArguments.EntriesTrim"/>.
  /// </remarks>
  [JsonProperty(PropertyName = "entries_deleted_count", DefaultValueHandling = DefaultValueHandling.IgnoreAndPopulate)]
  [DefaultValue((long) 0)]
  public long EntriesDeletedCount { get; set; }
}
