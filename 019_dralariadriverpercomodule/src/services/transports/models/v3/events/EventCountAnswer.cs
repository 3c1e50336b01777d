/*
 * Holds the "event_count" field of an answer as a string, not a number.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.events;

using System.Text.Json.Serialization;
public partial record struct EventCountAnswer
{

	[JsonPropertyName("event_count")]
	public string EventCount { get; set; }
}
