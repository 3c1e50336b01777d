/*
 * StopArguments names its target by an "instance_id" string, while StopResponse carries a
 * collection of ServiceInstanceDto rather than one item, built from any enumerable.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Commands
{
    [Name("stop")]
    public class StopArguments
    {
        [JsonProperty(PropertyName = "instance_id")] public string InstanceID { get; set; }
    }

    [Name("stop")]
    public class StopResponse : EntityItems<ServiceInstanceDto>
    {
        public StopResponse() { }

        public StopResponse(IEnumerable<ServiceInstanceDto> items) :
            base(items)
        {
        }
     }
}
