using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// формирования списка шаблонов отчётов.
  /// </summary>
  [Name("report_templates_list")]
  public class ReportTemplatesListArguments
  {
    /// <summary>
    /// Пагинация.
    /// </summary>
    [JsonProperty(PropertyName = "pagination")]
    public Pagination Pagination { get; set; }

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportTemplatesListArguments()
    {}
  }
}
