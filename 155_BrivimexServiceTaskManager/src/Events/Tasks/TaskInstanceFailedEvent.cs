/*
 * Defines an event that wraps one TaskFailDto through the EntityItem base, either empty or built
 * from a single failure item.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.Tasks
{
    /// <summary>
    /// Tagged task_instance_failed; it is the only per-instance event whose payload is TaskFailDto
    /// rather than TaskEventDto.
    /// </summary>
    [Name("task_instance_failed")]
    public class TaskInstanceFailedEvent : EntityItem<TaskFailDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TaskInstanceFailedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="item"> The task's information.</param>
        public TaskInstanceFailedEvent(TaskFailDto item)
            : base(item)
        {
        }
        #endregion
    }
}
