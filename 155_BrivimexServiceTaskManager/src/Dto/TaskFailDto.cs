using Newtonsoft.Json;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Defines the minimum shared information related to the task and its fail reason.
    /// </summary>
    public class TaskFailDto : TaskDigestDto
    {
        /// <summary>
        /// The reason which caused the task fail process.
        /// </summary>        
        [JsonProperty(PropertyName = "reason")]
        public string Reason { get; set; }
    }
}
