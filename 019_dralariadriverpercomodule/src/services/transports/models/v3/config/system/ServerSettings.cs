/*
 * Carries two string values that are read from and written to JSON as "out_crypt" and
 * "out_server".
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct ServerSettings
{
	public ServerSettings() { }
	/// <summary>
	/// Sets both values at once; the empty constructor leaves them at their defaults until JSON
	/// fills them.
	/// </summary>
	public ServerSettings(string OutCrypt, string OutServer)
	{
		this.OutCrypt = OutCrypt;
		this.OutServer = OutServer;
	}


	[JsonPropertyName("out_crypt")]
	public string OutCrypt { get; set; }

	[JsonPropertyName("out_server")]
	public string OutServer { get; set; }

	public readonly void Deconstruct(out string OutCrypt, out string OutServer)
	{
		OutCrypt = this.OutCrypt;
		OutServer = this.OutServer;
	}
}
