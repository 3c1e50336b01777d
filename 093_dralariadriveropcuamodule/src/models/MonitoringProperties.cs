namespace dralaria.driver.opc.ua.module.models
{
    /// <summary>
    /// Configuration parameters needed to monitor a node of an OPC UA structure.
    /// </summary>
    /// <param name="PublishingInterval">The interval in milliseconds to publish a message.</param>
    /// <param name="SamplingInterval">The interval in milliseconds to sample the value.</param>
    /// <param name="QueueSize">The number of values to be cached until the client request them.</param>
    /// <param name="DropOldest">Indicates to delete oldest elements from the cache if the cache is full.</param>
    public record struct MonitoringProperties(
        int PublishingInterval,
        int SamplingInterval,
        int QueueSize,
        bool DropOldest
    )
    {
        /// <summary>
        /// Gets and sets the interval in milliseconds to publish a message.
        /// </summary>
        public int PublishingInterval { readonly get; set; } = PublishingInterval;
        /// <summary>
        /// Gets and sets the interval in milliseconds to sample the value.
        /// </summary>
        public int SamplingInterval { readonly get; set; } = SamplingInterval;
        /// <summary>
        /// Gets and sets the numer of values to be cached until the client request them.
        /// </summary>
        public int QueueSize { readonly get; set; } = QueueSize;
        /// <summary>
        /// Gets and sets the indicator to delete oldest elements from the cache if the cache is full.
        /// </summary>
        public bool DropOldest { readonly get; set; } = DropOldest;
    };
}
