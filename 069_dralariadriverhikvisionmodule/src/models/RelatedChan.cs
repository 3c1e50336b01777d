/*
 * Record that System.Text.Json fills from a channel-link object, where the JSON key relatedChan
 * maps to RelatedChanId.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record RelatedChan(
    [property: JsonPropertyName("relator")]
    string Relator,
    [property: JsonPropertyName("cameraSeq")]
    string CameraSeq,
    [property: JsonPropertyName("relatedChan")]
    int RelatedChanId);
