using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// формирования списка определений отчётов.
  /// </summary>
  [Name("report_definitions_list")]
  public class ReportDefinitionsListArguments
  {
    /// <summary>
    /// Пагинация.
    /// </summary>
    [JsonProperty(PropertyName = "pagination")]
    public Pagination Pagination { get; set; }

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsListArguments()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="pagination">Пагинация.</param>
    public ReportDefinitionsListArguments(Pagination pagination)
    {
      // Stored as given, without a copy or a null check; a null pagination is kept and serialized
      // under "pagination", leaving page selection to the receiving side.
      Pagination = pagination;
    }
  }
}
