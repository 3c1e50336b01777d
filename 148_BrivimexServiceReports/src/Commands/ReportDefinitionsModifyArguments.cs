using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// изменения определений отчётов.
  /// </summary>
  [Name("report_definitions_modify")]
  public class ReportDefinitionsModifyArguments : EntityItems<ReportDefinitionMutationDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsModifyArguments()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="item">Изменение определения отчёта.</param>
    public ReportDefinitionsModifyArguments(ReportDefinitionMutationDto item) : base(item)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Изменения определений отчётов.</param>
    public ReportDefinitionsModifyArguments(IEnumerable<ReportDefinitionMutationDto> items): base(items)
    {}
  }
}
