using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// формирования списка определений отчётов.
  /// </summary>
  [Name("report_definitions_list")]
  public class ReportDefinitionsListResponse : EntityPageItems<ReportDefinitionDigestDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsListResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Определения отчётов.</param>
    /// <param name="totalCount">Общее количество определений отчётов.</param>
    /// <param name="pagination">Пагинация для получения текущей страницы определений отчётов.</param>
    public ReportDefinitionsListResponse(IEnumerable<ReportDefinitionDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
    {}
  }
}
