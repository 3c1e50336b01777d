using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// изменения определения отчёта.
  /// </summary>
  [Name("report_definitions_modify")]
  public class ReportDefinitionsModifyResponse : EntityModifications<ReportDefinitionDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsModifyResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="current">Последнее состояние элементов.</param>
    /// <param name="old">Состояние элементов до изменения.</param>
    public ReportDefinitionsModifyResponse(IEnumerable<ReportDefinitionDto> current, IEnumerable<ReportDefinitionDto> old) : base()
    {
      // Changes are computed by pairing current and old definitions on their ID, so each entry in
      // either list must carry the ID it was saved under; the result is materialized once here
      // rather than enumerated lazily.
      this.Changes = GetChanges(current, old, x => x.ID).ToList();
    }
  }
}
