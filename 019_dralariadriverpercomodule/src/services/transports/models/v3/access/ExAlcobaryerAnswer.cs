/*
 * Holds the "answer" object of ExAlcobaryerResult, which carries only its "exdev_dir" string.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;

public record struct ExAlcobaryerAnswer (
    [property: JsonPropertyName("exdev_dir")]
    string ExdevDir);
