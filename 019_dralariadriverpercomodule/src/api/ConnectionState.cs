using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api
{
    /// <summary>
    /// Состояние соединения
    /// </summary>
    internal record struct ConnectionState(
        /// <summary>
        /// Состояние соединения
        /// </summary>
        bool IsConnected);
}
