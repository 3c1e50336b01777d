/*
 * Defines an event that carries a collection of TaskDigestDto items. Its constructors do nothing
 * beyond passing no item, one item or a sequence of items to the EntityItems base, which holds
 * them.
 */
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.TaskManager.Events.TaskManager
{
    /// <summary>
    /// Tags the event with the name tasks_added, which no other class here uses.
    /// </summary>
    [Name("tasks_added")]
    public class TasksAddedEvent : EntityItems<TaskDigestDto>
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksAddedEvent()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksAddedEvent(TaskDigestDto item)
            : base(item)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksAddedEvent(IEnumerable<TaskDigestDto> items)
            : base(items)
        {
        }
        #endregion
    }
}
