/*
 * Reads the "sysinfo" string that a reply carries inside its answer.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct SysinfoAnswer
{
	[JsonPropertyName("sysinfo")]
	public string Sysinfo { get; set; }
}
