/*
 * Pairs an event answer with an optional event under "answer" and "event".
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.events;

using System.Text.Json.Serialization;
public partial record struct GetEventResult
{
	public GetEventResult() { }
	public GetEventResult(EventAnswer Answer, EventV3? Event)
	{
		this.Answer = Answer;
		this.Event = Event;
	}


	[JsonPropertyName("answer")]
	public EventAnswer Answer { get; set; }
	/// <summary>
	/// Nullable, so it stays null when the reply has no "event" key.
	/// </summary>
	[JsonPropertyName("event")]
	public EventV3? Event { get; set; }

	public readonly void Deconstruct(out EventAnswer Answer, out EventV3? Event)
	{
		Answer = this.Answer;
		Event = this.Event;
	}
}
