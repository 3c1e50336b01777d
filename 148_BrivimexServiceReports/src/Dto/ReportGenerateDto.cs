using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Report;
using ST = System.Text;

namespace Brivimex.Service.Reports.Dto
{
  /// <summary>
  /// Описывает отчёт для подготовки.
  /// </summary>
  public class ReportGenerateDto
  {
    /// <summary>
    /// Название шаблона.
    /// </summary>
    [JsonProperty(PropertyName = "template_name"), JsonRequired]
    public string TemplateName { get; set; }

    /// <summary>
    /// Параметры, 
    /// указанные пользователем.
    /// </summary>
    [JsonProperty(PropertyName = "parameters")]
    public JObject Parameters { get; set; }

    /// <summary>
    /// Параметры вывода отчёта.
    /// </summary>
    [JsonProperty(PropertyName = "output_parameters"), JsonRequired]
    public ReportOutputParametersDto OutputParameters { get; set; } = new ReportOutputParametersDto();
  }
}
