using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// формирования списка шаблонов отчётов.
  /// </summary>
  [Name("report_templates_list")]
  public class ReportTemplatesListResponse : EntityPageItems<ReportTemplateDigestDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportTemplatesListResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="item">Дайджест шаблона отчёта.</param>
    public ReportTemplatesListResponse(ReportTemplateDigestDto item): base(item)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Дайджесты шаблонов отчётов.</param>
    public ReportTemplatesListResponse(IEnumerable<ReportTemplateDigestDto> items): base(items)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Дайджесты шаблонов отчётов.</param>
    /// <param name="totalCount">Общее количество дайджестов записей.</param>
    /// <param name="pagination">Пагинация для получения текущей страницы дайджестов шаблонов отчётов.</param>
    public ReportTemplatesListResponse(IEnumerable<ReportTemplateDigestDto> items, int totalCount, Pagination pagination): base(items, totalCount, pagination)
    {}
  }
}
