using Newtonsoft.Json;
using System.Json.Serialization;

namespace Brivimex.Service.TaskManager.Commands.TaskManager
{
    /// <summary>
    /// This command is used as a request to retrieve a task by correlation data value.
    /// </summary>
    [Name("tasks_get_by_correlation_data")]
    public class TasksGetByCorrelationDataArguments : EntityCorrelationData
    {
        /// <summary>
        /// Serializes any value to JSON so it can be compared with the correlation data stored on
        /// tasks.
        /// </summary>
        public static TasksGetByCorrelationDataArguments Create<TData>(TData data) =>
            new TasksGetByCorrelationDataArguments {CorrelationData = data.ToJson()};
    }
}
