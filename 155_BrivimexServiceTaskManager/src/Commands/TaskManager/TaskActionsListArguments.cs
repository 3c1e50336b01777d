using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// Retrieves the action definitions currently saved in the registry.
    /// </summary>
    [Name("task_actions_list")]
    public class TaskActionsListArguments
    {
        /// <summary>
        /// Parameterless constructor for deserialization; the pagination stays null.
        /// </summary>
        public TaskActionsListArguments()
        {
        }
        
        /// <summary>
        /// Requests one page of action definitions.
        /// </summary>
        public TaskActionsListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }
        
        /// <summary>
        /// The pagination details.
        /// </summary>
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
