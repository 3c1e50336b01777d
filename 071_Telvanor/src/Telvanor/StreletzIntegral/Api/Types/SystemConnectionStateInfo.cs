using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// Summary of the system's connection health. It does not derive from ObjectToken.
    /// GuardantKeyState binds to the key guardantKeyStateText, and all four fields are required.
    /// </summary>
    [Serializable]
    public class SystemConnectionStateInfo
    {
        /// <summary>
        /// Все ли соединения внутри комплекса в норме
        /// </summary>
        [JsonPropertyName("areAllConnectionsNormal")]
        public required bool AreAllConnectionsNormal { get; set; }

        /// <summary>
        /// Соединено ли с сервером
        /// </summary>
        [JsonPropertyName("serverConnectionState")]
        public required bool ServerConnectionState { get; set; }

        /// <summary>
        /// Состояние ключа гварданта
        /// </summary>
        [JsonPropertyName("guardantKeyStateText")]
        public required string GuardantKeyState { get; set; }

        /// <summary>
        /// Детальная информация
        /// </summary>
        [JsonPropertyName("statusText")]
        public required string StatusText { get; set; }
    }
}
