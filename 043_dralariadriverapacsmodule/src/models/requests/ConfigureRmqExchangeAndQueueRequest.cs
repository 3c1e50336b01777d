/*
 * JSON request bodies that declare a direct exchange, a queue and the binding between them, all
 * named after the one queue name passed to the outer constructor. The durable and autoDelete flags
 * go to both the exchange and the queue, while exclusive applies only to the queue.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.requests;

public record ConfigureRmqExchangeAndQueueRequest
{
    [JsonPropertyName("exchange")]
    public ExchangeConfig ExchangeConfig { get; set; }

    [JsonPropertyName("queue")]
    public QueueConfig QueueConfig { get; set; }

    [JsonPropertyName("bind")]
    public BindConfig BindConfig { get; set; }

    public ConfigureRmqExchangeAndQueueRequest(string queueName, bool durable, bool exclusive, bool autoDelete)
    {
        ExchangeConfig = new(queueName, durable, autoDelete);
        QueueConfig = new(queueName, durable, exclusive, autoDelete);
        BindConfig = new(queueName);
    }
}

public record ExchangeConfig
{
    [JsonPropertyName("name")]
    public string Name { get; set; }

    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("durable")]
    public bool Durable { get; set; }

    [JsonPropertyName("auto_delete")]
    public bool AutoDelete { get; set; }

    public ExchangeConfig(string name, bool durable, bool autoDelete)
    {
        Name = name;
        // Type is always direct here; this constructor has no parameter to choose another.
        Type = "direct";
        Durable = durable;
        AutoDelete = autoDelete;
    }
}
