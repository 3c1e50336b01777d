/*
 * Reads an event count from the JSON key "value" as a 64-bit integer.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.events;

using System.Text.Json.Serialization;
public partial record struct EventsCount
{

	[JsonPropertyName("value")]
	public long Value { get; set; }
}
