using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.TaskManager.Dto
{
    /// <summary>
    /// Task actions are the commands that are executed when a task is triggered.
    /// </summary>
    public class TaskActionDefinitionDto
    {
        /// <summary>
        /// The name of the task action command.
        /// </summary>        
        [JsonProperty(PropertyName = "name")] [JsonRequired] 
        public string Name { get; set; }
        
        /// <summary>
        /// The localized title for the task action command.
        /// </summary>        
        [JsonProperty(PropertyName = "title")] [JsonRequired]
        public LocalizedString Title { get; set; }
        
        /// <summary>
        /// The localized description for the task action command.
        /// </summary>        
        [JsonProperty(PropertyName = "description")]
        public LocalizedString Description { get; set; }
        
        /// <summary>
        /// The localized categories for the task action command.
        /// </summary>
        [JsonProperty(PropertyName = "categories")]
        public LocalizedCategoriesSet Categories { get; set; }
        
        /// <summary>
        /// The schema of the task parameters.
        /// </summary>        
        [JsonProperty(PropertyName = "parameters_schema")]
        public JObject ParametersSchema { get; set; }
    }
    
    /// <summary>
    /// Task actions are the commands that are executed when a task is triggered.
    /// </summary>
    public class TaskActionDto 
    {
        /// <summary>
        /// The name of the task action command.
        /// </summary>        
        [JsonProperty(PropertyName = "name")] [JsonRequired] 
        public string Name { get; set; }

        /// <summary>
        /// The localized parameters for the task action command.
        /// </summary>        
        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; }
    }
    
    /// <summary>
    /// Task actions are the commands that are executed when a task is triggered.
    /// </summary>
    public class TaskActionWithDefinitionDto : TaskActionDefinitionDto 
    {
        /// <summary>
        /// The localized parameters for the task action command.
        /// </summary>        
        [JsonProperty(PropertyName = "parameters")]
        public JObject Parameters { get; set; }
    }
}
