using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to stop the existing tasks.
    /// </summary>
    [Name("tasks_stop")]    
    public class TasksStopArguments : EntityIDs<string>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksStopArguments()
        {
        }
        
        public TasksStopArguments(string id) : base(id)
        {
        }

        /// <summary>
        /// Several tasks can be stopped at once by ID.
        /// </summary>
        public TasksStopArguments(IEnumerable<string> ids) : base(ids)
        {
        }
    }    
}
