using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{   
    /// <summary>
    /// This command is used as a response to a TasksDeleteArgument.
    /// </summary>
    [Name("tasks_delete")]
    public class TasksDeleteResponse : EntityItems<TaskDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksDeleteResponse()
        {
        }
        
        public TasksDeleteResponse(TaskDto dto) : base(dto)
        {
        }

        /// <summary>
        /// Returns the deleted tasks in full form.
        /// </summary>
        public TasksDeleteResponse(IEnumerable<TaskDto> dtos) : base(dtos)
        {
        }
    }
}
