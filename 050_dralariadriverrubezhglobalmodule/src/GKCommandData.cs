/*
 * Records naming a target object by Guid, with its object type; the alternate form sends the Guid
 * only.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{

    public record GKCommandData(
        [property: JsonPropertyName("Uid")] Guid Uid,
        [property: JsonPropertyName("ObjectType")] GKBaseObjectType ObjectType);
    public record GKAltCommandData([property: JsonPropertyName("Uid")] Guid Uid);


}
