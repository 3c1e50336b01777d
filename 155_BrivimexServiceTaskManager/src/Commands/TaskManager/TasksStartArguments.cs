using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to start the existing tasks.
    /// </summary>
    [Name("tasks_start")]
    public class TasksStartArguments : EntityIDs<string>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksStartArguments()
        {
        }
        
        public TasksStartArguments(string id) : base(id)
        {
        }

        /// <summary>
        /// Several tasks can be started at once by ID.
        /// </summary>
        public TasksStartArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }
}
