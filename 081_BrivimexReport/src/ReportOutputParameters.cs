/*
 * Holds JSON-named report output settings: the format, defaulting to PDF, and a record cap
 * defaulting to 5000.
 */
using Newtonsoft.Json;

namespace Brivimex.Report
{
  public class ReportOutputParameters
  {
    [JsonProperty(PropertyName = "format")]
    public ReportOutputFormatType Format { get; set; } = ReportOutputFormatType.PDF;

    /// <summary>
    /// As a short, this cap cannot exceed 32767.
    /// </summary>
    [JsonProperty(PropertyName = "records_count_max")]
    public short RecordsCountMax { get; set; } = 5000;
  }
}
