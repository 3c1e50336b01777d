using Brivimex.Service.TaskManager.Filters;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to query existing tasks.
    /// </summary>
    [Name("tasks_query")]
    public class TasksQueryArguments : EntityQuery<TaskFilter>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksQueryArguments()
        {
        }

        /// <summary>
        /// Carries paging, sorting and the task filter together.
        /// </summary>
        public TasksQueryArguments(Pagination pagination, Sort sort, TaskFilter filter) : base(pagination, sort, filter)
        {
        }
    }
}
