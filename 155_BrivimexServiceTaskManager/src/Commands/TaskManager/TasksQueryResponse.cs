/*
 * Returns full TaskDto records for a filtered, sorted query, in the same paged shape as the digest
 * list but with actions, triggers and audit fields kept.
 */
using System.Collections.Generic;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a response to a TasksQueryArguments.
    /// </summary>
    [Name("tasks_query")]
    public class TasksQueryResponse : EntityPageItems<TaskDto>
    {
        public TasksQueryResponse()
        {
        }

        public TasksQueryResponse(TaskDto item) : base(item)
        {
        }

        public TasksQueryResponse(IEnumerable<TaskDto> items) : base(items)
        {
        }

        /// <summary>
        /// Only this overload forwards a total count and pagination with the items.
        /// </summary>
        public TasksQueryResponse(IEnumerable<TaskDto> items, int totalCount, Pagination pagination) : base(items, totalCount,
            pagination)
        {
        }
    }
}
