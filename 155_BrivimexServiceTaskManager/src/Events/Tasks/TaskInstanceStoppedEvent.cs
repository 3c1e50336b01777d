/*
 * Defines an event that wraps a single TaskEventDto through the EntityItem base. It is created
 * either empty or from one item describing the task.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.Tasks
{
    /// <summary>
    /// Tags the event with the name task_instance_stopped, which no other class here uses.
    /// </summary>
    [Name("task_instance_stopped")]
    public class TaskInstanceStoppedEvent : EntityItem<TaskEventDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskInstanceStoppedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item"> The task's information.</param>
        public TaskInstanceStoppedEvent(TaskEventDto item)
            : base(item)
        {
        }
        #endregion
    }
}
