using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// подготовки отчётов.
  /// </summary>
  [Name("reports_generate")]
  public class ReportsGenerateArguments : EntityItems<ReportGenerateDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsGenerateArguments()
    {}
  }
}
