using Newtonsoft.Json;
using Brivimex.Service.Reports.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.Reports.Commands
{
  /// <summary>
  /// Параметры метода
  /// подготовки отчётов по их определениям.
  /// </summary>
  [Name("reports_generate_by_definitions")]
  public class ReportGenerateByDefinitionsArguments: EntityIDs<string>
  {
    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    public ReportGenerateByDefinitionsArguments()
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="id">Идентификатор элемента.</param>
    public ReportGenerateByDefinitionsArguments(string id) : base(id)
    {}

    /// <summary>
    /// Инициализирует объект.
    /// </summary>
    /// <param name="ids">Идентификаторы элементов.</param>
    public ReportGenerateByDefinitionsArguments(IEnumerable<string> ids): base(ids)
    {}
  }
}
