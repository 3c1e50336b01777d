/*
 * Config payload naming a set value, alongside an Exec value written under the exdev key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.config.executor;

public record struct ExecSet
{
	[JsonPropertyName("set")] public string? Set { get; set; }
	[JsonPropertyName("exdev")] public Exec Exdev { get; set; }
}
