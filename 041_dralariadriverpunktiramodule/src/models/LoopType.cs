/*
 * Loop categories, written to and read from JSON as names, not numbers.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.punktir_a.module.models;

[JsonConverter(typeof(JsonStringEnumConverter))]
public enum LoopType
{
    Alarm = 1,
    Malfunction = 2,
    Technological = 3
}
