/*
 * Serializes a fixed "set":"verify_acl" pair plus the array; the get-only Set is skipped on
 * deserialization.
 */
namespace dralaria.driver.perco.module.api.model.v3.verify;

using System.Text.Json.Serialization;

public record struct VerifyConfig
{
    [JsonPropertyName("set")]
    public string Set => "verify_acl";

    [JsonPropertyName("verify_acl")]
    public VerifyAcl[] VerifyAcl { get; set; }
}
