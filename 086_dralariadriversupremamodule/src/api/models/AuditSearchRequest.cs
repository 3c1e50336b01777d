/*
 * Request body for an audit search, serializing a single AuditSearchQuery under the JSON key
 * "Query".
 */
using dralaria.driver.suprema.module.api.models.audit;
using dralaria.driver.suprema.module.api.models.devices;
using dralaria.driver.suprema.module.api.models.events;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class AuditSearchRequest
{
    [JsonPropertyName("Query")]
    public AuditSearchQuery Query { get; set; }
}
