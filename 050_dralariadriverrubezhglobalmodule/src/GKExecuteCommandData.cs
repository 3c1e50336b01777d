/*
 * Request to execute a command bit on an object given by Guid and type; the bit nests under the
 * camelCase key commandBit.
 */
using System;
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{

    public record GKExecuteCommandData(
        [property: JsonPropertyName("Uid")] Guid Uid,
        [property: JsonPropertyName("ObjectType")] GKBaseObjectType ObjectType,
        [property: JsonPropertyName("commandBit")] GKCommandBitData CommandBitData);

    /// <summary>
    /// Holds the state bit and byte as plain ints, named in camelCase.
    /// </summary>
    public record GKCommandBitData(
        [property: JsonPropertyName("additionalByte")] int AdditionalByte,
        [property: JsonPropertyName("gkStateBit")] int GkStateBit,
        [property: JsonPropertyName("name")] string Name);
}
