using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.services.transports.models.v3.access
{
    /// <summary>
    /// UID message for controller
    /// </summary>
    /// <param name="Set">Set option</param>
    /// <param name="Uid">Entered data</param>
    public record struct UidMessage(
        [property: JsonPropertyName("set")] string Set,
        [property: JsonPropertyName("uid")] Uid Uid
    );
}
