/*
 * Request bodies for queue declaration, binding and event subscription. Their JsonPropertyName
 * attributes fix the snake_case wire names, such as auto_delete and routing_key.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.requests
{
    /// <summary>
    /// The flags follow the usual queue declaration options; the constructor sets all four, and
    /// there are no defaults.
    /// </summary>
    public record QueueConfig
    {
        public QueueConfig(string name, bool durable, bool exclusive, bool autoDelete)
        {
            Name = name;
            Durable = durable;
            Exclusive = exclusive;
            AutoDelete = autoDelete;
        }

        [JsonPropertyName("name")]
        public string Name { get; set; }

        [JsonPropertyName("durable")]
        public bool Durable { get; set; }

        [JsonPropertyName("exclusive")]
        public bool Exclusive { get; set; }

        [JsonPropertyName("auto_delete")]
        public bool AutoDelete { get; set; }
    }

    /// <summary>
    /// One name fills queue, exchange and routing key, so the binding links a queue to an exchange
    /// of the same name under that name as key.
    /// </summary>
    public record BindConfig
    {
        public BindConfig(string queueName)
        {
            Queue = queueName;
            Exchange = queueName;
            RoutingKey = queueName;
        }

        [JsonPropertyName("queue")]
        public string Queue { get; set; }

        [JsonPropertyName("exchange")]
        public string Exchange { get; set; }

        [JsonPropertyName("routing_key")]
        public string RoutingKey { get; set; }
    }

    /// <summary>
    /// All three streams are subscribed to the same exchange and routing key, both equal to the
    /// queue name. Notifies and States are declared nullable, unlike Events, though the constructor
    /// fills all three.
    /// </summary>
    public record SubscribeRmqToEventsRequest
    {
        public SubscribeRmqToEventsRequest(string queueName)
        {
            Events = new SubscribeOption(queueName);
            Notifies = new SubscribeOption(queueName);
            States = new SubscribeOption(queueName);
        }

        [JsonPropertyName("events")]
        public SubscribeOption Events { get; set; }

        [JsonPropertyName("notifies")]
        public SubscribeOption? Notifies { get; set; }

        [JsonPropertyName("states")]
        public SubscribeOption? States { get; set; }
    }

    public record SubscribeOption
    {
        public SubscribeOption(string queueName)
        {
            Exchange = queueName;
            RoutingKey = queueName;
        }

        [JsonPropertyName("exchange")]
        public string Exchange { get; set; }

        [JsonPropertyName("routing_key")]
        public string RoutingKey { get; set; }
    }
}
