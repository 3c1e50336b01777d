/*
 * Carries the tasks matched by a correlation data lookup as a plain list of full TaskDto records,
 * with no total count or pagination, unlike the paged list and query replies.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a response to a TasksGetByCorrelationDataArguments.
    /// </summary>
    [Name("tasks_get_by_correlation_data")]
    public class TasksGetByCorrelationDataResponse : EntityItems<TaskDto>
    {
        public TasksGetByCorrelationDataResponse()
        {
        }
        
        public TasksGetByCorrelationDataResponse(TaskDto item) : base(item)
        {
        }

        public TasksGetByCorrelationDataResponse(IEnumerable<TaskDto> items) : base(items)
        {
        }
    }
}
