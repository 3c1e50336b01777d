/*
 * Value record holding an IP address, a port and a poll interval.
 */
namespace dralaria.driver.telnemex.module.models.api_models;
public record struct ConnectionSettings(string Ip, int Port, int PollInterval);
