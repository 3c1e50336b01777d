using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to modify existing tasks.
    /// </summary>
    [Name("tasks_modify")]
    public class TasksModifyArguments : EntityItems<TaskMutationDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksModifyArguments()
        {
        }

        public TasksModifyArguments(TaskMutationDto item) : base(item)
        {
        }

        /// <summary>
        /// Each mutation names its task by ID, and only the optional values it sets are changed.
        /// </summary>
        public TasksModifyArguments(IEnumerable<TaskMutationDto> items) : base(items)
        {
        }
    }
}
