/*
 * Wraps task action definitions in the shared paged-items shape, adding no members of its own;
 * each constructor only forwards to the base.
 */
using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a response to a TaskActionsListArguments.
    /// </summary>
    [Name("tasks_list")]
    public class TaskActionsListResponse : EntityPageItems<TaskActionDefinitionDto>
    {
        public TaskActionsListResponse()
        {
        }
        
        public TaskActionsListResponse(TaskActionDefinitionDto item) : base(item)
        {
        }

        public TaskActionsListResponse(IEnumerable<TaskActionDefinitionDto> items) : base(items)
        {
        }

        /// <summary>
        /// Only this overload passes a total count and the pagination along with the items.
        /// </summary>
        public TaskActionsListResponse(IEnumerable<TaskActionDefinitionDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
