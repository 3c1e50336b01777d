/*
 * Pairs the count answer with an optional event count object.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.events;

using System.Text.Json.Serialization;
public partial record struct GetEventsCountResult
{

	[JsonPropertyName("answer")]
	public EventCountAnswer Answer { get; set; }
	/// <summary>
	/// Stays null when the reply has no "event_count" object.
	/// </summary>
	[JsonPropertyName("event_count")]
	public EventsCount? EventCount { get; set; }
}
