/*
 * Returns task digests rather than full TaskDto records, so a list page holds only the summary
 * fields that ToDigestDto copies, without actions, triggers or audit data.
 */
using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a response to a TasksListArguments.
    /// </summary>
    [Name("tasks_list")]
    public class TasksListResponse : EntityPageItems<TaskDigestDto>
    {
        public TasksListResponse()
        {
        }
        
        public TasksListResponse(TaskDigestDto item) : base(item)
        {
        }

        public TasksListResponse(IEnumerable<TaskDigestDto> items) : base(items)
        {
        }

        /// <summary>
        /// Only this overload hands the base a total count and pagination besides the items.
        /// </summary>
        public TasksListResponse(IEnumerable<TaskDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination)
        {
        }
    }
}
