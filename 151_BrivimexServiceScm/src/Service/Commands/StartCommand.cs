/*
 * StartArguments passes a free-form JSON object under "args" with no fixed shape, while
 * StartResponse wraps exactly one ServiceInstanceDto.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Brivimex.Service.Scm.Dto;

namespace Brivimex.Service.Scm.Service.Commands
{
    [Name("start")]
    public class StartArguments
    {
        [JsonProperty(PropertyName = "args")] public JObject Arguments { get; set; }
    }

    [Name("start")]
    public class StartResponse : EntityItem<ServiceInstanceDto>
    {
        public StartResponse() { }

        public StartResponse(ServiceInstanceDto item) :
            base(item)
        { 
        }
     }
}
