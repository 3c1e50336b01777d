using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// удаления определений отчётов.
  /// </summary>
  [Name("report_definitions_delete")]
  public class ReportDefinitionsDeleteArguments : EntityIDs<string>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsDeleteArguments()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="id">Идентификатор элемента.</param>
    public ReportDefinitionsDeleteArguments(string id) : base(id)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="ids">Идентификаторы элементов.</param>
    public ReportDefinitionsDeleteArguments(IEnumerable<string> ids): base(ids)
    {}
  }
}
