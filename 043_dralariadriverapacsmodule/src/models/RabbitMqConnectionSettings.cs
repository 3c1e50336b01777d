/*
 * Holds the queue settings built from a token: the constructor builds the queue name from it, and
 * the three flags default to false.
 */
namespace dralaria.driver.apacs.module.models;

public class RabbitMqConnectionSettings
{
    public RabbitMqConnectionSettings(string token,
        bool durable = false,
        bool exclusive = false,
        bool autoDelete = false)
    {
        // A token "abc" gives "apc.webapi.abc"; a null token gives just the prefix, since string
        // concatenation treats null as empty.
        QueueName = "apc.webapi." + token;
        Durable = durable;
        Exclusive = exclusive;
        AutoDelete = autoDelete;
    }

    public string QueueName { get; set; }
    public bool Durable { get; set; }
    public bool Exclusive { get; set; }
    public bool AutoDelete { get; set; }
}
