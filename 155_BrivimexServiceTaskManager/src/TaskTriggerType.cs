using System.Runtime.Serialization;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager
{
    /// <summary>
    /// Defines enumeration types for task triggers.
    /// </summary>
    public enum TaskTriggerType
    {
        /// <summary>
        /// Task is started by an event.
        /// </summary>
        [EnumMember(Value = "event"),
         TitleLocalized(typeof(TaskTriggerTypeTitle))]  
        Event,

        /// <summary>
        /// Task is started at a periodic interval.
        /// </summary>
        [EnumMember(Value = "periodic"),
         TitleLocalized(typeof(TaskTriggerTypeTitle))]
        Periodic,
    }
}
