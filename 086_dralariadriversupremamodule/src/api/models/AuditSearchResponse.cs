/*
 * Audit search reply: the inherited "Response" envelope plus the AuditCollection read from
 * "AuditCollection".
 */
using dralaria.driver.suprema.module.api.models.audit;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class AuditSearchResponse : BioStarApiResponse
{
    [JsonPropertyName("AuditCollection")]
    public AuditCollection AuditCollection { get; set; }
}
