/*
 * JSON body with connection details for a RabbitMQ broker; only the login and password come from
 * the caller.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.apacs.module.models.requests;

public record InitConnectToRmqRequest
{
    [JsonPropertyName("host")]
    public string Host { get; set; }

    [JsonPropertyName("port")]
    public int Port { get; set; }

    [JsonPropertyName("vhost")]
    public string Vhost { get; set; }

    [JsonPropertyName("login")]
    public string Login { get; set; }

    [JsonPropertyName("password")]
    public string Password { get; set; }

    public InitConnectToRmqRequest(string login, string password)
    {
        // Defaults target the local machine, AMQP port 5672 and the root virtual host; the setters
        // allow these to be changed afterwards.
        Host = "127.0.0.1";
        Login = login;
        Password = password;
        Port = 5672;
        Vhost = "/";
    }
}
