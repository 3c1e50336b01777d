/*
 * Serializes as a control message whose "control" is always "event" and whose "event" is a fixed
 * area set.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.events;

using System.Text.Json.Serialization;
public partial record struct EventSet
{

	[JsonPropertyName("control")]
	public string Control
	{
		get => "event";
	}
	[JsonPropertyName("event")]
	public object Event
	{
		// The type is object, so System.Text.Json writes the anonymous type's members, and there
		// is no setter for reading it back.
		get => new
		{
			area = new
			{
				set = new[]{new {
                    id= "4289336604",
                    incomming_fire_alarm= true,
                    fire= true}}
			}
		};
	}
}
