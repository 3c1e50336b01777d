using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода 
  /// формирования 
  /// списка подготовленных отчётов.
  /// </summary>
  [Name("reports_list")]
  public class ReportsListResponse: EntityPageItems<ReportDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportsListResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Отчёты.</param>
    /// <param name="totalCount">Общее количество отчётов.</param>
    /// <param name="pagination">Пагинация для получения текущей страницы отчётов.</param>
    public ReportsListResponse(IEnumerable<ReportDto> items, int totalCount, Pagination pagination): base(items, totalCount, pagination)
    {}
  }
}
