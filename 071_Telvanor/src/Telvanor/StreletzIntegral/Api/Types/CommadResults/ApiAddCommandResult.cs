/*
 * Describes the response to an add command: the base result fields plus the list of added nodes,
 * each with its identifier and number.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types.CommadResults
{
    [Serializable]
    public class ApiAddCommandResult : ApiBaseCommandResult
    {
        /// <summary>
        /// Добавленные устройства
        /// </summary>
        [JsonPropertyName("addedNodes")]
        public required List<ApiAddCommandResultItem> AddedNodes { get; set; }
    }
}
