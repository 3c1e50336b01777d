/*
 * Wraps one RelatedChan under the capitalized JSON key RelatedChan.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record RelatedChanWrapper(
    [property: JsonPropertyName("RelatedChan")]
    RelatedChan RelatedChan);
