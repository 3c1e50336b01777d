using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a response to a TasksGetArgument.
    /// </summary>
    [Name("tasks_get")]
    public class TasksGetResponse : EntityItems<TaskDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksGetResponse()
        {
        }

        public TasksGetResponse(TaskDto item) : base(item)
        {
        }

        /// <summary>
        /// Returns the requested tasks in full form.
        /// </summary>
        public TasksGetResponse(IEnumerable<TaskDto> items) : base(items)
        {
        }
    }
}
