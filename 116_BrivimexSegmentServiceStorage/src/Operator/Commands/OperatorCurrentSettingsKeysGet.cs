/*
 * Defines the operator_current_settings_keys_get command. Its arguments hold one prefix string,
 * and its response reuses EntityKeys<string> for the returned key strings. That is the same base
 * type the settings get and delete arguments take.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_settings_keys_get")]
    public class OperatorCurrentSettingsKeysGetArguments
    {
        /// <summary>
        /// Required.Always: a request with a missing or null prefix fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "prefix", Required = Required.Always)]
        public string Prefix { get; set; }
    }

    [Name("operator_current_settings_keys_get")]
    public class OperatorCurrentSettingsKeysGetResponse : EntityKeys<string>
    {
        public OperatorCurrentSettingsKeysGetResponse()
        {
        }

        public OperatorCurrentSettingsKeysGetResponse(string key) : base(key)
        {
        }

        public OperatorCurrentSettingsKeysGetResponse(IEnumerable<string> keys) : base(keys)
        {
        }
    }
}
