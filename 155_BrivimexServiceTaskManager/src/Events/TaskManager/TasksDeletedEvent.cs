/*
 * Defines an event that carries a collection of TaskDigestDto items. It is built through the
 * EntityItems base from nothing, from a single item or from a sequence, and adds no state of its
 * own.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Events.TaskManager
{
    /// <summary>
    /// Tags the event with the name tasks_deleted, so it is told apart from tasks_added although
    /// both carry the same payload type.
    /// </summary>
    [Name("tasks_deleted")]
    public class TasksDeletedEvent : EntityItems<TaskDigestDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksDeletedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksDeletedEvent(TaskDigestDto item)
            : base(item)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksDeletedEvent(IEnumerable<TaskDigestDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
