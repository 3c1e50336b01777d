using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types.CommadResults
{
    /// <summary>
    /// Unlike the required base fields, these two GUIDs are optional. They keep their default value
    /// if the JSON omits them.
    /// </summary>
    [Serializable]
    public class ApiCommandTokenResult : ApiBaseCommandResult
    {
        /// <summary>
        /// Токен запроса
        /// <br/>Если запрос синхронный, не обращать внимания на токен в ответе, он будет неинформативным
        /// <br/>После того, как команда будет исполнена фоновым обработчиком, он сформирует соответствующее событие типа Command Completed/Command Failed в общем колейдоскопе событий, и там будет указан токен запроса
        /// </summary>
        [JsonPropertyName("commandToken")]
        public Guid CommandToken { get; set; }

        /// <summary>
        /// Идентификатор команды
        /// </summary>
        [JsonPropertyName("commandGuid")]
        public Guid CommandGuid { get; set; }
    }
}
