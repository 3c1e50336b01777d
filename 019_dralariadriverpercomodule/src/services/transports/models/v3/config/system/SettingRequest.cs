/*
 * Models a request body with a "get" string and a nested "settings" object that holds a prefix.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct SettingRequest
{
	public SettingRequest() { }
	public SettingRequest(string Get, SettingsPrefix Settings)
	{
		this.Get = Get;
		this.Settings = Settings;
	}


	/// <summary> Get </summary>
	[JsonPropertyName("get")]
	public string Get { get; set; }

	/// <summary> Settings </summary>
	[JsonPropertyName("settings")]
	public SettingsPrefix Settings { get; set; }

	public readonly void Deconstruct(out string Get, out SettingsPrefix Settings)
	{
		Get = this.Get;
		Settings = this.Settings;
	}
}
public partial record struct SettingRequest
{
	/// <summary>
	/// Builds a fixed request that serializes as {"get":"settings","settings":{"prefix":"out"}},
	/// with no caller input.
	/// </summary>
	internal static SettingRequest Create() => new SettingRequest
	{
		Get = "settings",
		Settings = new() { Prefix = "out" }
	};
}
