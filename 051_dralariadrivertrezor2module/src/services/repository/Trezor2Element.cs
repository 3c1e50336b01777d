using System.Text.Json;

namespace dralaria.driver.trezor2.module.services.repository
{
    /// <summary>
    /// Entity for stored unit states.
    /// </summary>
    /// <param name="Id">The unit id as key.</param>
    public record Trezor2Element(string Id)
    {
        /// <summary>
        /// The states of the unit as JSON array.
        /// </summary>
        public string? States { get; set; }
    }
}
