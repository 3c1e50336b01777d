using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types.CommadResults
{
    /// <summary>
    /// Fields shared by all command results. Result has no JsonStringEnumConverter attribute, so
    /// its JSON form follows the serializer options.
    /// </summary>
    public class ApiBaseCommandResult
    {
        /// <summary>
        /// Исполнена ли команда
        /// </summary>
        [JsonPropertyName("result")]
        public required CommandResultEnum Result { get; set; }

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        [JsonPropertyName("errorMessage")]
        public required string ErrorMessage { get; set; }

        /// <summary>
        /// Код ошибки
        /// </summary>
        [JsonPropertyName("errorCode")]
        public required Int32 ErrorCode { get; set; }
    }
}
