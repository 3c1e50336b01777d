/*
 * Serializes as a JSON object whose single "get" property holds Get.
 */
namespace dralaria.driver.perco.module.api.model.v3;

using System.Text.Json.Serialization;

public record struct GetCommand([property: JsonPropertyName("get")] string Get);
