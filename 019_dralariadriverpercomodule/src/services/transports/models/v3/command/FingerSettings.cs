/*
 * Finger settings carried inside a finger command, keyed by user_acct and finger number; capture,
 * time, number and direction are nullable and may stay unset, unlike the required scan and image
 * flags.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.command;

public record struct FingerSettings(
	[property : JsonPropertyName("scan")] bool Scan,
	[property : JsonPropertyName("user_acct")] string UserAcct,
	[property : JsonPropertyName("finger_num")] int FingerNum,
	[property : JsonPropertyName("image")] bool Image,
	[property : JsonPropertyName("capture")] bool? Capture,
	[property : JsonPropertyName("time")] uint? Time,
	[property : JsonPropertyName("number")] int? Number,
	[property : JsonPropertyName("direction")] int? Direction
);
