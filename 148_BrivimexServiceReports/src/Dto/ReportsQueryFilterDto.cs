using Newtonsoft.Json;
using System.Collections.Generic;
using System.Json.Serialization.ISO8601;
using ST = System.Text;

namespace Brivimex.Service.Reports.Dto
{
  /// <summary>
  /// Описывает фильтр для построения запроса,
  /// выбирающего подготовленные отчёты.
  /// </summary>
  public class ReportsQueryFilterDto
  {
    /// <summary>
    /// Интервал, в который указанный отчёт должен быть подготовлен.
    /// </summary>
    [JsonProperty(PropertyName = "created_at_interval"), JsonConverter(typeof(DateTimeOffsetWithMillisecondsConverter))]
    public DateTimeOffsetInterval? CreatedAtInterval { get; set; }

    /// <summary>
    /// Пользователи, могут создавшие отчёт.
    /// </summary>
    [JsonProperty(PropertyName = "created_by")]
    public HashSet<string> CreatedBy { get; set; }

    /// <summary>
    /// Категории, к которым должны быть отнесены шаблоны.
    /// </summary>
    [JsonProperty(PropertyName = "categories")]
    public StringCollection? Categories { get; set; }
  }
}
