using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// Connection state of one segment. Every property is required, so System.Text.Json rejects a
    /// payload that lacks any of them, including errorMessage.
    /// </summary>
    [Serializable]
    public class SegmentConnectionStateInfo : ObjectToken
    {
        /// <summary>
        /// Запущен ли сегмент
        /// </summary>
        [JsonPropertyName("isStarted")]
        public required bool IsStarted { get; set; }

        /// <summary>
        /// Ошибка подключения к серверу оборудования
        /// </summary>
        [JsonPropertyName("hardwareServerError")]
        public required bool HardwareServerError { get; set; }

        /// <summary>
        /// Ошибка подключения сегмента к устройствам
        /// </summary>
        [JsonPropertyName("deviceConnectionError")]
        public required bool DeviceConnectionError { get; set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        [JsonPropertyName("errorMessage")]
        public required string ErrorMessage { get; set; }
    }
}
