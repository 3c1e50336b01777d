using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to add a task.
    /// The tasks are scheduled according to the appropriate triggers.
    /// </summary>
    [Name("tasks_add")]
    public class TasksAddArguments : EntityItems<TaskAddDto> 
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksAddArguments()
        {
        }
        
        public TasksAddArguments(TaskAddDto item) : base(item)
        {
        }

        /// <summary>
        /// Several tasks can be added with one request.
        /// </summary>
        public TasksAddArguments(IEnumerable<TaskAddDto> items) : base(items)
        {
        }
    }       
}
