/*
 * Pairs a "set" string with an ExAlcobaryer, which serializes under the "exdev_dir" key rather
 * than its own name.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct ExAlcobaryerMessage (
    [property: JsonPropertyName("set")]
    string Set,
     
    [property: JsonPropertyName("exdev_dir")]
    ExAlcobaryer Alcobaryer);
