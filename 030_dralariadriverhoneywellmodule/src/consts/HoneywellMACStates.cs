/*
 * Holds a deserialized panel state, a string and a partition-state list, read from the "State",
 * "StrMac" and "Partitions" JSON keys.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts;

/// <summary>
/// Record equality compares Partitions by list reference, so two records with equal but separate
/// lists are unequal.
/// </summary>
public record HoneywellMACStates(
    [property: JsonPropertyName("State")] HoneywellPanelState State,
    [property: JsonPropertyName("StrMac")] string StrMac,
    [property: JsonPropertyName("Partitions")]
    List<HoneywellPartitionsStates> Partitions);
