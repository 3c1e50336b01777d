namespace dralaria.driver.hikvision.module.models;

using System.Text.Json.Serialization;

/// <inheritdoc />
public record Match
{
	/// <summary>
	///   The Device.
	/// </summary>
	private readonly Device device;

	/// <inheritdoc />
	public Match(Device Device)
	{
		// The device is stored as given; a missing "Device" member leaves it null.
		device = Device;
	}

	/// <inheritdoc cref="device" />
	[JsonPropertyName("Device")]
	public Device Device
	{
		// The key "Device" starts with a capital, so the JSON nests the device one level down
		// under that name.
		get => device;
		init => device = value;
	}

	/// <summary>
	///   Deconstructs the match into its device.
	/// </summary>
	public void Deconstruct(out Device Device)
	{
		Device = this.Device;
	}
}
