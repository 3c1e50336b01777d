/*
 * Defines an event that wraps a single TaskEventDto through the EntityItem base. It is created
 * either empty or from one item describing the task.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.Tasks
{
    /// <summary>
    /// Tags the event with the name task_instance_completed, which no other class here uses.
    /// </summary>
    [Name("task_instance_completed")]
    public class TaskInstanceCompletedEvent : EntityItem<TaskEventDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskInstanceCompletedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item"> The task's information.</param>
        public TaskInstanceCompletedEvent(TaskEventDto item)
            : base(item)
        {
        }
        #endregion
    }
}
