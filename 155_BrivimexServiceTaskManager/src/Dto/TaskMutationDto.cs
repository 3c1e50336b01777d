using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Defines the task to modify.
    /// </summary>
    public class TaskMutationDto
    {
        /// <summary>
        /// The unique identifier of the existing task.
        /// </summary>
        [JsonProperty(PropertyName = "id")] [JsonRequired]
        public string ID { get; set; }

        /// <summary>
        /// The valid localizable title associated with the task.
        /// </summary>
        /// <remarks>
        /// May contain only simple HTML to group blocks of text,
        /// create line breaks, emphasis text, underlining, etc.
        /// </remarks>
        [JsonProperty(PropertyName = "title")]
        public OptionalValue<string> Title { get; set; }

        /// <summary>
        /// The valid localizable description associated with the task.
        /// </summary>
        /// <remarks>
        /// May contain only simple HTML to group blocks of text,
        /// create line breaks, emphasis text, underlining, etc.
        /// </remarks>
        [JsonProperty(PropertyName = "description")]
        public OptionalValue<string> Description { get; set; }
        
        /// <summary>
        /// The triggers which are used to signal the task is ready to execute.
        /// </summary>
        [JsonProperty(PropertyName = "triggers")]
        public OptionalValue<List<TaskTriggerDto>> Triggers  { get; set; }

        /// <summary>        
        /// The actions which must be performed when a triggers occur.
        /// </summary>
        [JsonProperty(PropertyName = "actions")]
        public OptionalValue<List<TaskActionDto>> Actions { get; set; }
        
        /// <summary>
        /// The value indicating whether the task is enabled for execution.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")]
        public OptionalValue<bool> Enabled { get; set; }
        
        /// <summary>
        /// The value indicating whether the task allows concurrent execution.
        /// </summary>
        /// <remarks>
        /// Determines whether the task should be restarted if it is already running.
        /// </remarks>
        [JsonProperty(PropertyName = "is_concurrent_execution_disabled")]        
        public OptionalValue<bool> IsConcurrentExecutionDisabled { get; set; }
        
        /// <summary>
        /// The arbitrary correlation data value that is passed out-of-band.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public OptionalValue<JToken> CorrelationData { get; set; }
    }
}
