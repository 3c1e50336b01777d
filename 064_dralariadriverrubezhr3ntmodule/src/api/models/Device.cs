/*
 * Describes one device as read from JSON: its identity, revision, parent and address placement,
 * state category views and region data. System.Text.Json binds each camelCase key to the matching
 * constructor parameter through the JsonPropertyName attributes.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// A missing addressLevel key leaves 0, while a missing revision leaves null. Firmwares, regionId
/// and regionName are typed object, so System.Text.Json fills them with raw JsonElement values.
/// </summary>
public record Device(
    [property: JsonPropertyName("id")] string id,
    [property: JsonPropertyName("revision")]
    int? revision,
    [property: JsonPropertyName("deviceProfileId")]
    string deviceProfileId,
    [property: JsonPropertyName("deviceCategory")]
    string deviceCategory,
    [property: JsonPropertyName("projectId")]
    string projectId,
    [property: JsonPropertyName("crateUnitType")]
    string crateUnitType,
    [property: JsonPropertyName("parentDeviceId")]
    string parentDeviceId,
    [property: JsonPropertyName("addressPath")]
    string addressPath,
    [property: JsonPropertyName("addressLevel")]
    int addressLevel,
    [property: JsonPropertyName("generalStateCategoryView")]
    GeneralStateCategoryView generalStateCategoryView,
    [property: JsonPropertyName("activeStateViews")]
    List<ActiveStateViews> activeStateViews,
    [property: JsonPropertyName("firmwares")]
    object firmwares,
    [property: JsonPropertyName("subsystem")]
    string subsystem,
    [property: JsonPropertyName("name")] string name,
    [property: JsonPropertyName("description")]
    string description,
    [property: JsonPropertyName("regionId")]
    object regionId,
    [property: JsonPropertyName("regionName")]
    object regionName);
