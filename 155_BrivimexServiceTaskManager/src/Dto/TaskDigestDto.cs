using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Defines the minimum shared information related to the task.
    /// </summary>
    public class TaskDigestDto
    {
        /// <summary>
        /// The unique identifier of the existing task.
        /// </summary>
        [JsonProperty(PropertyName = "id")] [JsonRequired]
        public string ID { get; set; }
        
        /// <summary>
        /// The valid localizable title associated with the task.
        /// </summary>  
        [JsonProperty(PropertyName = "title")] [JsonRequired]
        public LocalizedString Title { get; set; }

        /// <summary>
        /// The valid localizable description associated with the task.
        /// </summary>        
        [JsonProperty(PropertyName = "description")] 
        public LocalizedString Description { get; set; }

        /// <summary>
        /// The start type of the task.
        /// </summary>        
        [JsonProperty(PropertyName = "start_type")] [JsonRequired]
        public TaskTriggerType StartType { get; set; }

        /// <summary>
        /// The value indicating whether the task is enabled for execution.
        /// </summary>
        [JsonProperty(PropertyName = "enabled")] 
        public bool Enabled { get; set; }

        /// <summary>
        /// The arbitrary correlation data value that is passed out-of-band.
        /// </summary>
        [JsonProperty(PropertyName = "correlation_data")]
        public JToken CorrelationData { get; set; }
        
        /// <summary>
        /// The value indicating whether the task allows concurrent execution.
        /// </summary>
        /// <remarks>
        /// Determines whether the task should be restarted if it is already running.
        /// </remarks>
        [JsonProperty(PropertyName = "is_concurrent_execution_disabled")]
        public bool IsConcurrentExecutionDisabled { get; set; }
    }
}
