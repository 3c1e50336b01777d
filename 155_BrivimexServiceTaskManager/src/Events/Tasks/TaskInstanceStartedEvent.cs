/*
 * Defines an event that wraps a single TaskEventDto through the EntityItem base. It is created
 * either empty or from one item describing the task.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.Tasks
{
    /// <summary>
    /// Tags the event with the name task_instance_started, which no other class here uses.
    /// </summary>
    [Name("task_instance_started")]
    public class TaskInstanceStartedEvent : EntityItem<TaskEventDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskInstanceStartedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item"> The task's information.</param>
        public TaskInstanceStartedEvent(TaskEventDto item)
            : base(item)
        {
        }
        #endregion
    }
}
