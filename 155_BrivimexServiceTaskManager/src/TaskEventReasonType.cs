using System.Runtime.Serialization;
using Brivimex.Service.TaskManager.Resources;

namespace Brivimex.Service.TaskManager
{
    /// <summary>
    /// Defines enumeration types for task event reasons.
    /// </summary>
    public enum TaskEventReasonType
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        [EnumMember(Value = "undefined")] Undefined,
        
        /// <summary>
        /// A command was sent to start
        /// the task.
        /// </summary>        
        [EnumMember(Value = "command"),
         TitleLocalized(typeof(TaskEventReasonTypeTitle))]
        Command,        
        
        /// <summary>
        /// Task was started after when the refresh interval
        /// has passed.
        /// </summary>
        [EnumMember(Value = "periodic_interval"),
         TitleLocalized(typeof(TaskEventReasonTypeTitle))]
        PeriodicInterval,

        /// <summary>
        /// Task was started by an event.
        /// </summary>
        [EnumMember(Value = "event"),
         TitleLocalized(typeof(TaskEventReasonTypeTitle))]
        Event,
    }
}
