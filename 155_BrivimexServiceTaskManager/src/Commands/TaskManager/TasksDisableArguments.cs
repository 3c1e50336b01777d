using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to disable an existing task.
    /// </summary>
    [Name("tasks_disable")]
    public class TasksDisableArguments : EntityIDs<string>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksDisableArguments()
        {
        }
        
        public TasksDisableArguments(string id) : base(id)
        {
        }

        /// <summary>
        /// Several tasks can be disabled at once by ID.
        /// </summary>
        public TasksDisableArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
