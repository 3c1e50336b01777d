using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// добавления определений отчётов.
  /// </summary>
  [Name("report_definitions_add")]
  public class ReportDefinitionsAddArguments: EntityItems<ReportDefinitionAddDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsAddArguments()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="item">Элемент.</param>
    public ReportDefinitionsAddArguments(ReportDefinitionAddDto item) : base(item)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Элементы.</param>
    public ReportDefinitionsAddArguments(IEnumerable<ReportDefinitionAddDto> items): base(items)
    {}
  }
}
