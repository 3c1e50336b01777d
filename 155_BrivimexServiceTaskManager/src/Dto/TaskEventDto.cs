using Newtonsoft.Json;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Defines the minimum shared information related to the task and its event.
    /// </summary>
    public class TaskEventDto : TaskDigestDto
    {
        /// <summary>
        /// The reason which caused the task event process.
        /// </summary>        
        [JsonProperty(PropertyName = "reason")]
        public TaskEventReasonType Reason { get; set; }
    }
}
