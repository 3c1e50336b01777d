using Opc.Ua;

namespace dralaria.driver.opc.ua.module.models
{
    /// <summary>
    /// Static configuration loader for the OPC UA framework.
    /// </summary>
    public record OpcUaOptions
    {
        /// <summary>
        /// Current application settings needed to create an OPC UA conneciton.
        /// </summary>
        public ApplicationConfiguration? ApplicationConfiguration { get; init; }
    };
}
