/*
 * Wraps one "prefix" string and is nested under "settings" in a SettingRequest.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct SettingsPrefix
{
	public SettingsPrefix() { }
	public SettingsPrefix(string Prefix)
	{
		this.Prefix = Prefix;
	}

	[JsonPropertyName("prefix")]
	public string Prefix { get; set; }

	public readonly void Deconstruct(out string Prefix)
	{
		Prefix = this.Prefix;
	}
}
