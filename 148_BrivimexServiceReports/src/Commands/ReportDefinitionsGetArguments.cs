using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Аргументы метода
  /// получения определений отчётов.
  /// </summary>
  [Name("report_definitions_get")]
  public class ReportDefinitionsGetArguments : EntityIDs<string>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportDefinitionsGetArguments()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="id">Идентификатор элемента.</param>
    public ReportDefinitionsGetArguments(string id) : base(id)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="ids">Идентификаторы элементов.</param>
    public ReportDefinitionsGetArguments(IEnumerable<string> ids): base(ids)
    {}
  }
}
