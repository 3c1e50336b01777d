/*
 * Deserialization target that maps the prefixed JSON names onto plain property names.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.responses;

public record ApacsObjectInfo
{
    [JsonPropertyName("sysAddrID")]
    public string SysAddrId { get; set; }

    [JsonPropertyName("strClassID")]
    public string ClassId { get; set; }

    [JsonPropertyName("strName")]
    public string Name { get; set; }

    [JsonPropertyName("strDesc")]
    public string Description { get; set; }

    [JsonPropertyName("strAlias")]
    public string Alias { get; set; }

    /// <summary>
    /// Both times stay strings, so any date format passes through unparsed.
    /// </summary>
    [JsonPropertyName("dtCreateTime")]
    public string CreateTime { get; set; }

    [JsonPropertyName("dtLastModifyTime")]
    public string LastModifyTime { get; set; }
}
