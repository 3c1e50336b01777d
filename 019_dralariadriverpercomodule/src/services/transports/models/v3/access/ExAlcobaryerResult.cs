/*
 * Binds an "answer" object and the ExAlcobaryer entry under "exdev_dir", the same key that
 * ExAlcobaryerMessage uses.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access;


public record struct ExAlcobaryerResult(
    [property: JsonPropertyName("answer")]
    ExAlcobaryerAnswer Answer,
    
    [property: JsonPropertyName("exdev_dir")]
    ExAlcobaryer Alcobaryer);
