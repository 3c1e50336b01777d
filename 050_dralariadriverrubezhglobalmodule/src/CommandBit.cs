/*
 * Pairs a state bit with an additional byte and a name; GKHugeCommandData nests it as its command.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.rubezh_global.module.models
{
    public record CommandBit(
        [property: JsonPropertyName("GKStateBit")] StateBit GKStateBit,
        [property: JsonPropertyName("AdditionalByte")] byte AdditionalByte,
        [property: JsonPropertyName("Name")] string Name)
    {
    }

}
