/*
 * Immutable records that describe panel, partition and zone state, each serialized with
 * System.Text.Json under the names given by JsonPropertyName rather than the C# member names. A
 * HoneywellPartitionsStates groups one StatePartition with a list of HoneywellZoneState entries
 * under the "Partitions" key.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.honeywell.module.consts;

/// <summary>
/// The JSON keys differ from the member names, so SystemSt reads and writes "SystemState", and
/// renaming a member leaves the JSON unchanged.
/// </summary>
public record HoneywellPanelState([property: JsonPropertyName("SystemState")] SystemState SystemSt,
                                  [property: JsonPropertyName("PowerState")] PowerState PowerSt,
                                  [property: JsonPropertyName("BatteryState")] BatteryState BatterySt,
                                  [property: JsonPropertyName("CommState")] CommState CommSt);

public record HoneywellPartitionsStates([property: JsonPropertyName("StatePartitions")] StatePartition StatePartitions,
                                        [property: JsonPropertyName("Id")] int Id,
                                        [property: JsonPropertyName("Partitions")] List<HoneywellZoneState> Partitions);

/// <summary>
/// lState here is a plain int, while the zone record types its lState as ZoneType.
/// </summary>
public record StatePartition([property: JsonPropertyName("StrMac")] string strMac,
                             [property: JsonPropertyName("ErrCode")] VistaCalErrorCode ErrCode,
                             [property: JsonPropertyName("PartitionNo")] int PartitionNo,
                             [property: JsonPropertyName("lState")] int lState);

/// <summary>
/// Each zone state repeats StrMac and PartitionNo, so an entry still names its panel and partition
/// when read outside its group.
/// </summary>
public record HoneywellZoneState([property: JsonPropertyName("StrMac")] string StrMac,
                                 [property: JsonPropertyName("PartitionNo")] int PartitionNo,
                                 [property: JsonPropertyName("strResult")] string strResult,
                                 [property: JsonPropertyName("lState")] ZoneType lState);
