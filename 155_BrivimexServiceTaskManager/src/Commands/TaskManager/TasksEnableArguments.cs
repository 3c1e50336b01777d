using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to enable an existing task.
    /// </summary>
    [Name("tasks_enable")]
    public class TasksEnableArguments : EntityIDs<string>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksEnableArguments()
        {
        }
        
        public TasksEnableArguments(string id) : base(id)
        {
        }

        /// <summary>
        /// Several tasks can be enabled at once by ID.
        /// </summary>
        public TasksEnableArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
