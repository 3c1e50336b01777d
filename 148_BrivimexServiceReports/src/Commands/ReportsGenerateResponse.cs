using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результат метода
  /// подготовки отчётов.
  /// </summary>
  [Name("reports_generate")]
  public class ReportsGenerateResponse : EntityItems<ReportGeneratedDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsGenerateResponse()
    {}
  }
}
