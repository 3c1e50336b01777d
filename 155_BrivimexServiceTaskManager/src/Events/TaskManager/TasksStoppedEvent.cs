using System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.TaskManager
{
    /// <summary>
    /// This event is used to notify other services
    /// that tasks were stopped.
    /// </summary>
    [Name("tasks_stopped")]
    public class TasksStoppedEvent : EntityItems<TaskEventDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksStoppedEvent()
        {
        }

        /// <summary>
        /// Announces a single stopped task.
        /// </summary>
        public TasksStoppedEvent(TaskEventDto item) : base(item)
        {
        }
        
        /// <summary>
        /// Announces several stopped tasks in one event.
        /// </summary>
        public TasksStoppedEvent(IEnumerable<TaskEventDto> items) : base(items)
        {
        }
    }
}
