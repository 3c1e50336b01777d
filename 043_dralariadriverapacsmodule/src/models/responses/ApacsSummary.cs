/*
 * Reduced object record with only the ID and class fields, using the same JSON names as
 * ApacsObjectInfo.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.responses;

public record ApacsSummary
{
    [JsonPropertyName("sysAddrID")]
    public string SysAddrId { get; set; }

    [JsonPropertyName("strClassID")]
    public string ClassId { get; set; }
}
