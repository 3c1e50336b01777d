/*
 * Defines the operator_temporarily_blocked event, which reports the operator id and login, the set
 * of authentication reason types, an optional message and the attempt count. All fields except
 * Message are Required.Always.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Authentication;

namespace Brivimex.Segment.Service.Storage.Operator.Events
{
    [Name("operator_temporarily_blocked")]
    public class OperatorTemporarilyBlockedEvent
    {
        [JsonProperty(PropertyName = "operator_id", Required = Required.Always)]
        public String OperatorId { get; set; }

        [JsonProperty(PropertyName = "operator_login", Required = Required.Always)]
        public String OperatorLogin { get; set; }

        /// <summary>
        /// Being a HashSet, this set collapses duplicate reason values in the JSON array to a
        /// single entry.
        /// </summary>
        [JsonProperty(PropertyName = "reasons", Required = Required.Always)]
        public HashSet<AuthenticationReasonType> Reasons { get; set; }

        [JsonProperty(PropertyName = "message")]
        public String Message { get; set; }
        
        [JsonProperty(PropertyName = "athentication_attempts", Required = Required.Always)]
        public Int32 AuthenticationAttempts { get; set; }
    }
}
