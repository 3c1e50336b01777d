using System.Collections.Generic;
using System.Linq;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a response to a TasksModifyArguments.
    /// </summary>
    [Name("tasks_modify")]
    public class TasksModifyResponse : EntityModifications<TaskDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksModifyResponse()
        {
        }

        /// <summary>
        /// Pairs the current and old task states by ID to report what each change did.
        /// </summary>
        public TasksModifyResponse(IEnumerable<TaskDto> current, IEnumerable<TaskDto> old)
        {
            // Tasks present in only one of the two lists are paired with no counterpart.
            Changes = GetChanges(current, old, x=>x.ID).ToList();
        }
    }
}
