namespace dralaria.driver.satel_ethma.module.impl.Publisher
{
    /// <summary>
    /// Represents an event message that includes additional description information.
    /// </summary>
    internal class EventMessage : StateMessage
    {
        /// <summary>
        /// Gets or sets the additional description or context for the event.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Initializes a new instance of the EventMessage class with specified parameters.
        /// </summary>
        /// <param name="sourceType">The type of the event source.</param>
        /// <param name="sourceid">The unique identifier of the event source.</param>
        /// <param name="state">The current state associated with the event.</param>
        /// <param name="desciption">A detailed description of the event.</param>
        public EventMessage(string sourceType, string sourceid, string state, string desciption) : base(sourceType, sourceid, state)
        {
            Description = desciption;

        }



    }




}
