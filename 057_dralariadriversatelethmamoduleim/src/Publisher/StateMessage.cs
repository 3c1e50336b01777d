namespace dralaria.driver.satel_ethma.module.impl.Publisher
{
    /// <summary>
    /// Represents a state message containing information about the source type, source ID, and state.
    /// </summary>
    internal class StateMessage
    {
        /// <summary>
        /// Gets or sets the type of the source of the state message.
        /// </summary>
        public string SourceType { get; set; }
        /// <summary>
        /// Gets or sets the unique identifier of the source of the state message.
        /// </summary>
        public string SourceId { get; set; }
        /// <summary>
        /// Gets or sets the state contained in the message.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Initializes a new instance of the StateMessage class with specified source type, source ID, and state.
        /// </summary>
        /// <param name="sourceType">The type of the source for the state message.</param>
        /// <param name="sourceid">The unique identifier of the source for the state message.</param>
        /// <param name="state">The state associated with the message.</param>
        public StateMessage(string sourceType, string sourceid, string state)
        {
            SourceType = sourceType;
            SourceId = sourceid;
            State = state;
        }

    }
}
