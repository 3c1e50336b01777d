using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// Retrieves the summary definitions of tasks currently saved in the registry.
    /// </summary>
    [Name("tasks_list")]
    public class TasksListArguments
    {
        /// <summary>
        /// Parameterless constructor for deserialization; the pagination stays null.
        /// </summary>
        public TasksListArguments()
        {
        }
        
        /// <summary>
        /// Requests one page of task digests.
        /// </summary>
        public TasksListArguments(Pagination pagination)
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
