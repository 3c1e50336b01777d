using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    /// <summary>
    /// Информация о привязке устройства в схеме.
    /// </summary>
    [Serializable]
    public class SchemaDeviceInfo : ObjectToken
    {
        /// <summary>
        /// Системный номер устройства.
        /// </summary>
        [JsonPropertyName("number")]
        public required int Number { get; set; }

        /// <summary>
        /// Системное имя устройства (например, M/z 1.33)
        /// </summary>
        [JsonPropertyName("name")]
        public required string Name { get; set; }

        /// <summary>
        /// Описание устройства.
        /// </summary>
        [JsonPropertyName("description")]
        public required string Description { get; set; }

        /// <summary>
        /// Координата X точки привязки устройства к схеме.
        /// </summary>
        [JsonPropertyName("x")]
        public required double X { get; set; }

        /// <summary>
        /// Координата Y точки привязки устройства к схеме.
        /// </summary>
        [JsonPropertyName("y")]
        public required double Y { get; set; }

        /// <summary>
        /// Координата Z точки привязки устройства к схеме.
        /// </summary>
        [JsonPropertyName("z")]
        public required double Z { get; set; }
    }
}
