using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{   
    /// <summary>
    /// This command is used as a response to a TasksAddArgument.
    /// </summary>
    [Name("tasks_add")]
    public class TasksAddResponse : EntityItems<TaskDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksAddResponse()
        {
        }

        public TasksAddResponse(TaskDto item) : base(item)
        {
        }

        /// <summary>
        /// Returns the added tasks in full form, with their IDs.
        /// </summary>
        public TasksAddResponse(IEnumerable<TaskDto> items) : base(items)
        {
        }
    }
}
