/*
 * Holds the parameters of an event trigger: a single verbalized event filter read from JSON.
 */
using Newtonsoft.Json;
using Brivimex.Event.Verbalized;

namespace Brivimex.Service.TaskManager.TriggerParameters
{
    /// <summary>
    /// Because of JsonRequired, Newtonsoft deserialization fails when event_filter is missing or
    /// null.
    /// </summary>
    public class EventTriggerParameters
    {
        #region Properties

        /// <summary>
        /// The event filter.
        /// </summary>
        [JsonProperty(PropertyName = "event_filter")]
        [JsonRequired]
        public VerbalizedEventFilter EventFilter { get; set; } = default!;
      
        #endregion
    }
}
