/*
 * Holds one node returned by an add command. It maps the JSON fields nodeGuid and nodeNumber onto
 * required properties, which must be set when the object is created.
 */
using System;
using System.Text.Json.Serialization;

namespace Telvanor.StreletzIntegral.Api.Types.CommadResults
{
    [Serializable]
    public class ApiAddCommandResultItem
    {
        /// <summary>
        /// Идентификатор узла
        /// </summary>
        [JsonPropertyName("nodeGuid")]
        public required Guid NodeGuid { get; set; }

        /// <summary>
        /// Номер узла
        /// </summary>
        [JsonPropertyName("nodeNumber")]
        public required Int32 NodeNumber { get; set; }
    }
}
