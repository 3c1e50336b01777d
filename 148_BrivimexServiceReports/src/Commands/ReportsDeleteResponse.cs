using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// удаления отчётов.
  /// </summary>
  [Name("reports_delete")]
  public class ReportsDeleteResponse : EntityItems<ReportDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsDeleteResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Отчёты.</param>
    public ReportsDeleteResponse(IEnumerable<ReportDto> items): base(items)
    {}
  }
}
