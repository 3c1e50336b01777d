using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Brivimex.Service.TaskManager.Dto;

namespace Brivimex.Service.TaskManager.Events.TaskManager
{
    /// <summary>
    /// This event is used to notify other services
    /// that tasks have been modified.
    /// </summary>
    [Name("tasks_modified")]
    public class TasksModifiedEvent: EntityModifications<TaskDigestDto>
    {
        /// <summary>
        /// Parameterless constructor for deserialization.
        /// </summary>
        public TasksModifiedEvent()
        {
        }
        
        /// <summary>
        /// Builds the change list from the current and old digests, pairing entries by ID.
        /// </summary>
        public TasksModifiedEvent(IEnumerable<TaskDigestDto> current, IEnumerable<TaskDigestDto> old)
        {
            // Entries are paired on ID, so both lists must use the same IDs for a task to count as
            // one change.
            Changes = GetChanges(current, old, x=>x.ID).ToList();
        }
    }
}
