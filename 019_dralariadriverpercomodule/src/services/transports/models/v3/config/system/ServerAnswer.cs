/*
 * Holds the "settings" string from a JSON reply, and can be built empty, from that string, or
 * split back into it.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct ServerAnswer
{
	/// <summary>
	/// Leaves Settings at its default, so System.Text.Json can create the struct and then fill it.
	/// </summary>
	public ServerAnswer()
	{ }

	public ServerAnswer(string Settings)
	{
		this.Settings = Settings;
	}
	/// <summary> Settings </summary>
	[JsonPropertyName("settings")]
	public string Settings { get; set; }

	public readonly void Deconstruct(out string Settings)
	{
		Settings = this.Settings;
	}
}
