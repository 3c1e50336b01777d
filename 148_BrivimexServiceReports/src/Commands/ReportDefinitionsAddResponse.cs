using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// добавления определений отчётов.
  /// </summary>
  [Name("report_definitions_add")]
  public class ReportDefinitionsAddResponse : EntityItems<ReportDefinitionDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsAddResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Элементы.</param>
    public ReportDefinitionsAddResponse(IEnumerable<ReportDefinitionDto> items): base(items)
    {}
  }
}
