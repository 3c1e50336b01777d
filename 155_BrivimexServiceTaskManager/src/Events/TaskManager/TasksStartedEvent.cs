using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.TaskManager
{
    /// <summary>
    /// This event is used to notify other services
    /// that tasks were started.
    /// </summary>
    [Name("tasks_started")]
    public class TasksStartedEvent : EntityItems<TaskEventDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksStartedEvent()
        {
        }
        
        /// <summary>
        /// Announces a single started task.
        /// </summary>
        public TasksStartedEvent(TaskEventDto item) : base(item)
        {
        }

        /// <summary>
        /// Announces several started tasks in one event.
        /// </summary>
        public TasksStartedEvent(IEnumerable<TaskEventDto> items) : base(items)
        {
        }
    }
}
