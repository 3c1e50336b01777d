using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to retrieve existing tasks.
    /// </summary>
    [Name("tasks_get")]
    public class TasksGetArguments : EntityIDs<string>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksGetArguments()
        {
        }
        
        public TasksGetArguments(string id) : base(id)
        {
        }

        /// <summary>
        /// Several tasks can be fetched at once by ID.
        /// </summary>
        public TasksGetArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
