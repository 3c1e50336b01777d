/*
 * Media library directory response, adding an "error" string to the base type; empty when the JSON
 * omits it.
 */
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

/// <summary>
/// 媒体库文件目录
/// </summary>
public record LpaMediaDirectoryDTO : BaseLpaDTO
{
    [JsonPropertyName("error")]
    public string Error { get; set; } = string.Empty;
}
