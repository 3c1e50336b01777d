/*
 * Builds a request that applies a timezone mode and override type to one door or a list of doors,
 * and the response record that echoes both alongside a status and per-panel door data.
 */
using dralaria.driver.selnora.module.api.rest.enums;
using dralaria.driver.selnora.module.interfaces;

namespace dralaria.driver.selnora.module.api.rest.api.doors.actions;

/// <summary>
/// Request for overriding the timezone of a door.<br></br>
/// Response: <see cref="ResponseStatus"/>
/// </summary>
[PublicAPI]
public record OverrideDoorRequest
{
	/// <summary>
	/// The id is appended to the list created by the property initializer, so DoorIds holds exactly
	/// this one door.
	/// </summary>
	public OverrideDoorRequest(
		int doorId,
		DoorTimeZoneMode timezone,
		OverrideDoorType overrideType)
	{
		DoorIds.Add(doorId);
		TimeZoneMode = timezone;
		OverrideType = overrideType;
	}

	/// <summary>
	/// Copies the ids into its own list instead of keeping the caller's list; a null list makes
	/// AddRange throw.
	/// </summary>
	public OverrideDoorRequest(
		List<int> doorIds,
		DoorTimeZoneMode timezone,
		OverrideDoorType overrideType)
	{
		DoorIds.AddRange(doorIds);
		TimeZoneMode = timezone;
		OverrideType = overrideType;
	}

	public DoorTimeZoneMode TimeZoneMode { get; set; }

	public OverrideDoorType OverrideType { get; set; }

	/// <summary>
	/// Neither constructor sets this, so it stays 0 unless assigned afterwards.
	/// </summary>
	public int Minutes { get; set; }

	public List<int> DoorIds { get; set; } = [];
}

public record OverrideDoorResponse : IActionResponse
{
	public DoorTimeZoneMode TimeZoneMode { get; set; }

	public OverrideDoorType OverrideType { get; set; }

	public ResponseStatus? ResponseStatus { get; set; }

	/// <summary>
	/// Typed as object, so its shape is not fixed here.
	/// </summary>
	public object? DoorsByPanel { get; set; }
}
