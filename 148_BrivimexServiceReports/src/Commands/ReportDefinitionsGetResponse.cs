using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// получения определений отчётов.
  /// </summary>
  [Name("report_definitions_get")]
  public class ReportDefinitionsGetResponse : EntityItems<ReportDefinitionDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsGetResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="item">Определение отчёта.</param>
    public ReportDefinitionsGetResponse(ReportDefinitionDto item) : base(item)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Определения отчётов.</param>
    public ReportDefinitionsGetResponse(IEnumerable<ReportDefinitionDto> items): base(items)
    {}
  }
}
