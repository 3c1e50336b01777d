using Newtonsoft.Json;
using NodaTime;

namespace Brivimex.Service.Archive.Commands;

[Name(Brivimex.Service.Archive.ArchiveAPI.Commands.Backup)]
public class BackupArguments
{
  /// <summary>
  /// When null, no trim is requested. When present, entries outside the keep period are deleted
  /// after the backup; the period is six months unless set.
  /// </summary>
  [JsonProperty(PropertyName = "entries_trim")]
  public EntriesTrimParameters EntriesTrim { get; set; }

  /// <summary>
  /// Parameters which represent that entries trim will be performed at the end of the backup process.
  /// </summary>
  public class EntriesTrimParameters
  {
    /// <summary>
    /// Period for which archive entries will be kept.
    /// </summary>
    [JsonProperty(PropertyName = "entries_keep_for_period")]
    public Period EntriesKeepForPeriod { get; set; } = new PeriodBuilder() {
      Months = 6
    }.Build();
  }
}
