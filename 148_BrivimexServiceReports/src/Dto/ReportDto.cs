using Newtonsoft.Json;
using ST = System.Text;

namespace Brivimex.Service.Reports.Dto
{
  /// <summary>
  /// Информация о подготовленном отчёте.
  /// </summary>
  public class ReportDto
  {
    /// <summary>
    /// Шаблон, по которому был подготовлен отчёт.
    /// </summary>
    [JsonProperty(PropertyName = "template"), JsonRequired]
    public ReportTemplateDigestDto Template { get; set; }

    /// <summary>
    /// Автор отчёта.
    /// </summary>
    [JsonProperty(PropertyName = "created_by"), JsonRequired]
    public EntityNameTitle CreatedBy { get; set; }

    /// <summary>
    /// Файл.
    /// </summary>
    [JsonProperty(PropertyName = "file"), JsonRequired]
    public FileManager.Dto.FileDto File { get; set; }
  }
}
