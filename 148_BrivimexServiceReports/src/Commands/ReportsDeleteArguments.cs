using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Парамерты метода 
  /// удаления отчётов.
  /// </summary>
  [Name("reports_delete")]
  public class ReportsDeleteArguments: EntityNames
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsDeleteArguments()
    {}
  }
}
