/*
 * Request to pulse one or more doors, carrying only their ids.
 */
using dralaria.driver.selnora.module.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.doors.actions;

/// <summary>
/// Door Pulse Request.<br></br>
/// Response: <see cref="ResponseStatus"/>
/// </summary>
[PublicAPI]
public record PulseDoorRequest
{
	public PulseDoorRequest(int doorId)
	{
		DoorIds.Add(doorId);
	}

	/// <summary>
	/// Copies the ids into its own list, keeping duplicates and order as given.
	/// </summary>
	public PulseDoorRequest(List<int> doorIds)
	{
		DoorIds.AddRange(doorIds);
	}

	public List<int> DoorIds { get; set; } = [];
}
