/*
 * Nests a "switch" string and a "List" of id-bearing DeviceListItem entries inside a JSON object
 * under the "OutputsCtrl" key.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

/// <summary>
/// The C# property is named Data but reads and writes the "OutputsCtrl" key.
/// </summary>
public record OutputsCtrlWrapper([property: JsonPropertyName("OutputsCtrl")] OutputsCtrl Data);
public record OutputsCtrl([property: JsonPropertyName("switch")] string Switch, [property: JsonPropertyName("List")] List<DeviceListItem> List);
