namespace dralaria.driver.opc.ua.module.models
{
    /// <summary>
    /// Interface to represent events that the OPC UA structure raises.
    /// </summary>
    /// <param name="SourceNodeId">The id of the node of the OPC UA structure
    /// that raises the event.</param>
    /// <param name="EventId">The event identifier.</param>
    /// <param name="Value">The captured value when the event is raised.</param>
    /// <param name="SourceTime">The time of the event.</param>
    /// <param name="IsNumericType">Determine if the value is numeric.</param>
    public record struct OpcUaEvent(
        string SourceNodeId, string EventId, object Value, DateTime SourceTime,
        bool IsNumericType = false
    )
    {
        /// <summary>
        /// Gets and sets the id of the node that gets the value.
        /// </summary>
        public string SourceNodeId { readonly get; set; } = SourceNodeId;
        /// <summary>
        /// Gets and sets the id of the event being captured.
        /// </summary>
        public string EventId { readonly get; set; } = EventId;
        /// <summary>
        /// Gets and sets the value of the variable captured by the event.
        /// </summary>
        public object Value { readonly get; set; } = Value;
        /// <summary>
        /// Gets and sets the time of the event.
        /// </summary>
        public DateTime SourceTime { readonly get; set; } = SourceTime;
        /// <summary>
        /// Gets and sets a flag that indicates if the captured value is
        /// numeric or of some other type.
        /// </summary>
        public bool IsNumericType { readonly get; set; } = IsNumericType;
    }
}
