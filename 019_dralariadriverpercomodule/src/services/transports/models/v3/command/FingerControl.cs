/*
 * Finger command envelope whose control field is the text finger unless the caller passes another
 * value.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct FingerControl([property : JsonPropertyName("finger")]
								FingerSettings Finger,
								[property : JsonPropertyName("control")]
								string Control = "finger");
