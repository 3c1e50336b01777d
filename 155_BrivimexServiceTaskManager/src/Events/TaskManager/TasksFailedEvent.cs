/*
 * Defines an event whose payload is a collection of TaskFailDto items, built through the
 * EntityItems base from nothing, one item or a sequence.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Events.TaskManager
{
    /// <summary>
    /// Unlike the added and deleted events, this class carries no Name attribute.
    /// </summary>
    public class TasksFailedEvent : EntityItems<TaskFailDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksFailedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksFailedEvent(TaskFailDto item)
            : base(item)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksFailedEvent(IEnumerable<TaskFailDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
