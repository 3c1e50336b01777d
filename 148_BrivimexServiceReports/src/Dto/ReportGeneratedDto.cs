using Newtonsoft.Json;
using ST = System.Text;

namespace Brivimex.Service.Reports.Dto
{
  /// <summary>
  /// Описывает подготовленный отчёт.
  /// </summary>
  public class ReportGeneratedDto: ReportGenerateDto
  {
    /// <summary>
    /// Задание на генерирование отчёта.
    /// </summary>
    [JsonProperty(PropertyName = "job_id"), JsonRequired]
    public string JobID { get; set; }

    /// <summary>
    /// Заголовок.
    /// </summary>
    [JsonProperty(PropertyName = "title"), JsonRequired]
    public string Title { get; set; }

    /// <summary>
    /// Название файла.
    /// </summary>
    [JsonProperty(PropertyName = "file_name"), JsonRequired]
    public string FileName { get; set; }

    /// <summary>
    /// Абсолютная ссылка-скачивания файла.
    /// </summary>
    [JsonProperty(PropertyName = "file_url"), JsonRequired]
    public string FileUrl { get; set; }
  }
}
