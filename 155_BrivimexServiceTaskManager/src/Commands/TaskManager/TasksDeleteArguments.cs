using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to delete an existing task from the registry.
    /// </summary>
    [Name("tasks_delete")]
    public class TasksDeleteArguments : EntityIDs<string>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksDeleteArguments()
        {
        }
        
        public TasksDeleteArguments(string id) : base(id)
        {
        }

        /// <summary>
        /// Several tasks can be deleted with one request by listing their IDs.
        /// </summary>
        public TasksDeleteArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }        
}
