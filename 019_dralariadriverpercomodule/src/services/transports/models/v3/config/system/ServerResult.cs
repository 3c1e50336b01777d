/*
 * Pairs an answer with its server settings in one JSON object, under the keys "answer" and
 * "settings".
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct ServerResult
{
	public ServerResult()
	{ }
	public ServerResult(ServerAnswer Answer, ServerSettings Settings)
	{
		this.Answer = Answer;
		this.Settings = Settings;
	}


	[JsonPropertyName("answer")]
	public ServerAnswer Answer { get; set; }
	[JsonPropertyName("settings")]
	public ServerSettings Settings { get; set; }

	/// <summary>
	/// Lets callers write var (answer, settings) = result; to get both parts at once.
	/// </summary>
	public readonly void Deconstruct(out ServerAnswer Answer, out ServerSettings Settings)
	{
		Answer = this.Answer;
		Settings = this.Settings;
	}
}
