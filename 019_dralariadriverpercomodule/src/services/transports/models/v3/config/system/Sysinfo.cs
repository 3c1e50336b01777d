/*
 * Pairs a reply's answer with its body under "answer" and "sysinfo", and the required modifier
 * makes both mandatory.
 */
namespace dralaria.driver.perco.module.services.transports.models.v3.config.system;

using System.Text.Json.Serialization;
public partial record struct Sysinfo
{

	[JsonPropertyName("answer")]
	public required SysinfoAnswer Answer { get; init; }

	[JsonPropertyName("sysinfo")]
	public required SysInfoBody Body { get; init; }
}
