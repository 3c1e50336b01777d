/*
 * Request and flag records for the v3 protocol; GetCommand serialises as {"get": name}.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3;

public record struct GetCommand([property: JsonPropertyName("get")] string Get);

public record struct Violations(
 bool TimeViolation,
 bool PlaceViolation);
