using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// удаления определений отчётов.
  /// </summary>
  [Name("report_definitions_delete")]
  public class ReportDefinitionsDeleteResponse : EntityItems<ReportDefinitionDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsDeleteResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="item">Определение отчёта.</param>
    public ReportDefinitionsDeleteResponse(ReportDefinitionDto item) : base(item)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Определения отчётов.</param>
    public ReportDefinitionsDeleteResponse(IEnumerable<ReportDefinitionDto> items): base(items)
    {}
  }
}
