namespace dralaria.driver.hikvision.module.models;

using System.Text.Json.Serialization;

/// <inheritdoc />
public record SubSys
{
	/// <summary>
	///   The Id.
	/// </summary>
	private readonly int id;

	/// <summary>
	///   The Arming.
	/// </summary>
	private readonly string arming;

	/// <summary>
	///   The Alarm.
	/// </summary>
	private readonly bool alarm;

	/// <summary>
	///   The Enabled.
	/// </summary>
	private readonly bool enabled;

	/// <summary>
	///   The Name.
	/// </summary>
	private readonly string name;

	/// <inheritdoc />
	public SubSys(
		    int Id,
		    string Arming,
		    bool Alarm,
		    bool Enabled,
		    string Name
	    )
	    {
		    // Values are stored as given; a missing "arming" or "name" leaves that string null,
		    // and a missing boolean leaves it false.
		    id = Id;
		    arming = Arming;
		    alarm = Alarm;
		    enabled = Enabled;
		    name = Name;
	    }

	/// <inheritdoc cref="id" />
	[JsonPropertyName("id")]
	public int Id
	{
		get => id;
		init => id = value;
	}

	/// <inheritdoc cref="arming" />
	[JsonPropertyName("arming")]
	public string Arming
	{
		// Arming is free text, not a boolean like Alarm and Enabled, so no fixed set of states is
		// enforced here.
		get => arming;
		init => arming = value;
	}

	/// <inheritdoc cref="alarm" />
	[JsonPropertyName("alarm")]
	public bool Alarm
	{
		get => alarm;
		init => alarm = value;
	}

	/// <inheritdoc cref="enabled" />
	[JsonPropertyName("enabled")]
	public bool Enabled
	{
		get => enabled;
		init => enabled = value;
	}

	/// <inheritdoc cref="name" />
	[JsonPropertyName("name")]
	public string Name
	{
		get => name;
		init => name = value;
	}

	/// <summary>
	///   Deconstructs the subsystem into its values.
	/// </summary>
	public void Deconstruct(
		out int Id,
		out string Arming,
		out bool Alarm,
		out bool Enabled,
		out string Name
	)
	{
		// The out parameters follow the constructor's order; Alarm and Enabled are both bool, so
		// swapping them compiles but mixes the values.
		Id = this.Id;
		Arming = this.Arming;
		Alarm = this.Alarm;
		Enabled = this.Enabled;
		Name = this.Name;
	}
}
