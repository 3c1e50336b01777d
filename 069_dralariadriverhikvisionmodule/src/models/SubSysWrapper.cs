namespace dralaria.driver.hikvision.module.models;

using System.Text.Json.Serialization;

/// <inheritdoc />
public record SubSysWrapper
{
	/// <summary>
	///   The SubSys.
	/// </summary>
	private readonly SubSys subSys;

	/// <inheritdoc />
	public SubSysWrapper(SubSys SubSys)
	{
		// The subsystem is stored as given; a missing "SubSys" member leaves it null.
		subSys = SubSys;
	}

	/// <inheritdoc cref="subSys" />
	[JsonPropertyName("SubSys")]
	public SubSys SubSys
	{
		// The capitalised key "SubSys" means the JSON nests the subsystem one level down under
		// that name.
		get => subSys;
		init => subSys = value;
	}

	/// <summary>
	///   Deconstructs the wrapper into its subsystem.
	/// </summary>
	public void Deconstruct(out SubSys SubSys)
	{
		SubSys = this.SubSys;
	}
}
