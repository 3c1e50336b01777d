using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types
{
    [Serializable]
    public class State : ObjectToken
    {
        /// <summary>
        /// Набор состояний
        /// </summary>
        [JsonPropertyName("flags")]
        public required StateFlags Flags { get; set; }

        /// <summary>
        /// Строковое представление состояния
        /// </summary>
        [JsonPropertyName("objectState")]
        public required string ObjectState { get; set; }

        /// <summary>
        /// Код состояния, для интерпретации потребителем
        /// <br/>Можно использовать для установки фиксированного состояния объекта
        /// </summary>
        [JsonPropertyName("objectStateCode")]
        public required int ObjectStateCode { get; set; }

        /// <summary>
        /// The JSON key stateCssColor differs from the C# name. Only this attribute binds the two.
        /// </summary>
        [JsonPropertyName("stateCssColor")]
        public required string ObjectStateCssColor { get; set; }
    }
}
