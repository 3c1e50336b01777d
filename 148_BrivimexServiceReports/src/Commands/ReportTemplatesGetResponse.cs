using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Результаты метода
  /// получения шаблонов отчётов.
  /// </summary>
  [Name("report_templates_get")]
  public class ReportTemplatesGetResponse : EntityItems<ReportTemplateDto>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportTemplatesGetResponse()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="item">Шаблон отчёта.</param>
    public ReportTemplatesGetResponse(ReportTemplateDto item) : base(item)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="items">Шаблоны отчётов.</param>
    public ReportTemplatesGetResponse(IEnumerable<ReportTemplateDto> items): base(items)
    {}
  }
}
