using Newtonsoft.Json;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// получения шаблонов отчётов.
  /// </summary>
  [Name("report_templates_get")]
  public class ReportTemplatesGetArguments : EntityNames
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportTemplatesGetArguments()
    {}
  }
}
