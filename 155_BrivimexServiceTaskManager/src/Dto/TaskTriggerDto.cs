using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using Brivimex.Scheduler;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Task trigger is an event that triggers the task which executes the task actions.
    /// </summary>
    public class TaskTriggerDto
    {
        /// <summary>
        /// The trigger type.
        /// </summary>        
        [JsonProperty(PropertyName = "type")] [JsonRequired] 
        public TaskTriggerType Type { get; set; }

        /// <summary>
        /// The parameters of the trigger.
        /// </summary>        
        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; }
    }
}
