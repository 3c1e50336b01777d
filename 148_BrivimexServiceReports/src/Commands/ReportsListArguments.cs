using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода 
  /// формирования 
  /// списка подготовленных отчётов.
  /// </summary>
  [Name("reports_list")]
  public class ReportsListArguments
  {
    /// <summary>
    /// Пагинация.
    /// </summary>
    [JsonProperty(PropertyName = "pagination")]
    public Pagination Pagination { get; set; }

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsListArguments()
    {}
  }
}
