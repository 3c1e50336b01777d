using Newtonsoft.Json;
using ST = System.Text;

namespace Brivimex.Service.Reports.Dto
{
  /// <summary>
  /// Описывает дайджест шаблона отчёта.
  /// </summary>
  public class ReportTemplateDigestDto
  {
    /// <summary>
    /// Уникальное имя, определённое в коде.
    /// </summary>
    [JsonProperty(PropertyName = "name"), JsonRequired]
    public string Name { get; set; }

    /// <summary>
    /// Заголовок.
    /// </summary>
    [JsonProperty(PropertyName = "title"), JsonRequired]
    public string Title { get; set; }

    /// <summary>
    /// Описание.
    /// </summary>
    [JsonProperty(PropertyName = "description")]
    public string Description { get; set; }

    /// <summary>
    /// Локализованные категории.
    /// </summary>
    [JsonProperty(PropertyName = "categories")]
    public LocalizedCategoriesSet Categories { get; set; }
  }
}
