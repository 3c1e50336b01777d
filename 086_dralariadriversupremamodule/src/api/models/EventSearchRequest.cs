/*
 * Request body for an event search, serializing one EventSearchQuery under the JSON key "Query".
 */
using dralaria.driver.suprema.module.api.models.devices;
using dralaria.driver.suprema.module.api.models.events;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class EventSearchRequest
{
    [JsonPropertyName("Query")]
    public EventSearchQuery Query { get; set; }
}
