using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Defines the task to add.
    /// </summary>
    public class TaskAddDto
    {
        /// <summary>
        /// The valid localizable title associated with the task.
        /// </summary>        
        /// <remarks>
        /// May contain only simple HTML to group blocks of text,
        /// create line breaks, emphasis text, underlining, etc.
        /// </remarks>
        [JsonProperty(PropertyName = "title")] [JsonRequired]
        public string Title { get; set; }

        /// <summary>
        /// The valid localizable description associated with the task.
        /// </summary>        
        /// <remarks>
        /// May contain only simple HTML to group blocks of text,
        /// create line breaks, emphasis text, underlining, etc.
        /// </remarks>
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// The actions which must be performed when a triggers occur.
        /// </summary>
        [JsonProperty(PropertyName = "actions")] [JsonRequired]
        public List<TaskActionDto> Actions { get; set; }
        
        /// <summary>
        /// The value indicating whether the task is enabled for execution.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")] [JsonRequired]
        public bool Enabled { get; set; }
        
        /// <summary>
        /// The value indicating whether the task allows concurrent execution.
        /// </summary>
        /// <remarks>
        /// Determines whether the task should be restarted if it is already running.
        /// </remarks>
        [JsonProperty(PropertyName = "is_concurrent_execution_disabled")]
        public bool IsConcurrentExecutionDisabled { get; set; }

        /// <summary>
        /// The arbitrary correlation data value that is passed out-of-band.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }        

        /// <summary>
        /// The triggers which are used to signal the task is ready to execute.
        /// </summary>
        [JsonProperty(PropertyName = "triggers")]
        public List<TaskTriggerDto> Triggers { get; set; } = new List<TaskTriggerDto>();
    }    
}
