/*
 * Building entry from a response, with its JSON name and its list of floors.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.diss.module.models.repsonses;

public record Building(
    [property: JsonPropertyName("building_name")]
    string BuildingName,
    [property: JsonPropertyName("floors")]
    IReadOnlyList<Floor> Floors);
