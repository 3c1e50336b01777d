using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ST = System.Text;

namespace Brivimex.Service.Reports.Dto
{
  /// <summary>
  /// Описывает шаблон отчёта.
  /// </summary>
  public class ReportTemplateDto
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
    [JsonProperty(PropertyName = "categories"), JsonRequired]
    public LocalizedCategoriesSet Categories { get; set; }

    /// <summary>
    /// JSON-схема входных параметров,
    /// указываемых пользователем.
    /// </summary>
    [JsonProperty(PropertyName = "parameters_schema")]
    public JObject ParametersSchema { get; set; }
  }
}
