/*
 * Gathers connection parameters for the web API and the message broker from plain strings. The
 * constructor builds the API base URL and a login request, and stores the broker host, port and
 * credentials unchanged.
 */
using dralaria.driver.apacs.module.models.requests;

namespace dralaria.driver.apacs.module.models
{
    public record ConnectionSettings
    {
        public string BaseUrl { get; set; }
        public LoginRequest LoginRequest { get; set; }
        public string RabbitPort { get; set; }
        public string RabbitUsername { get; set; }
        public string RabbitPassword { get; set; }
        public string RabbitHost { get; set; }

        public ConnectionSettings(string address, string port, string login, string password, string rabbitHost, string rabbitPort,string rabbitUsername, string rabbitPassword, string featureProfile)
        {
            BaseUrl = $"http://{address}:{port}/v1/webapi/v3/";
            LoginRequest = new LoginRequest(login, password, featureProfile);
            // The broker port stays a string here; the broker's connection factory parses it.
            RabbitPort = rabbitPort;
            RabbitUsername = rabbitUsername;
            RabbitPassword = rabbitPassword;
            RabbitHost = rabbitHost;
        }
    }
}
