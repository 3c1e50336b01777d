/*
 * Instance event payload that adds captured standard error text, serialized as
 * standard_error_output.
 */
using Newtonsoft.Json;

using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Events
{
    [Name("instance_crashed")]
    public class InstanceCrashedEvent : ServiceInstanceDto
    {
        [JsonProperty(PropertyName = "standard_error_output")] public string StandardErrorOutput { get; set; }
    }
}
