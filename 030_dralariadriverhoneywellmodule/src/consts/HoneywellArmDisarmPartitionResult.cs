/*
 * Maps the integer under the JSON key "result" to a record.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts;

public record HoneywellArmDisarmPartitionResult([property: JsonPropertyName("result")] int result);
