/*
 * Immutable records that map a JSON object whose "List" array holds items carrying an integer
 * "id".
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record DeviceList([property: JsonPropertyName("List")] List<DeviceListItem> List);
public record DeviceListItem([property: JsonPropertyName("id")] int Id);
