using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода 
  /// получения отчётов,
  /// удовлетворяющих указанному условию запроса.
  /// </summary>
  [Name("reports_query")]
  public class ReportsQueryResponse: EntityPageItems<ReportDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsQueryResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Отчёты.</param>
    /// <param name="totalCount">Общее количество отчётов.</param>
    /// <param name="pagination">Пагинация для получения текущей страницы отчётов.</param>
    public ReportsQueryResponse(IEnumerable<ReportDto> items, int totalCount, Pagination pagination): base(items, totalCount, pagination)
    {}
  }
}
