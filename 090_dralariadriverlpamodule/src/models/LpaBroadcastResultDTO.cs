/*
 * Broadcast call response, adding one string, "extdata", to the base type; empty when absent.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using dralaria.driver.lpa.module.utils;

namespace dralaria.driver.lpa.module.models;

public record LpaBroadcastResultDTO : BaseLpaDTO
{
    [JsonPropertyName("extdata")]
    public string Extdata { get; set; } = string.Empty;
}
