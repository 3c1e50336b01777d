/*
 * Event search reply: the inherited "Response" envelope plus the EventCollection under
 * "EventCollection".
 */
using dralaria.driver.suprema.module.api.models.events;
using System.Text.Json.Serialization;

namespace dralaria.driver.suprema.module.api.models;

public class EventSearchResponse : BioStarApiResponse
{
    [JsonPropertyName("EventCollection")]
    public EventCollection EventCollection { get; set; }
}
