using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода 
  /// получения отчётов,
  /// удовлетворяющих указанному условию запроса.
  /// </summary>
  [Name("reports_query")]
  public class ReportsQueryArguments : EntityQuery<ReportsQueryFilterDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsQueryArguments()
    {}
  }
}
