using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivimex.Service.TaskManager.Commands.Tasks
{
    /// <summary>
    /// This command is used as a response to a TasksStartedEvent.
    /// </summary>
    [Name("stop")]
    public class TaskStopArguments : EntityIDs<ulong>
    {
        /// <summary>
        /// Identifiers here are ulong, not the string task IDs used by the other task commands.
        /// </summary>
        public TaskStopArguments() : base() {}
        public TaskStopArguments(ulong id) : base(id) {}
        public TaskStopArguments(IEnumerable<ulong> ids) : base(ids) {}
    }
}
