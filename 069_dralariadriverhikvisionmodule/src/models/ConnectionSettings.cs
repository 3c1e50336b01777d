/*
 * Holds an IP address, port, login, password and poll interval as one value.
 */
namespace dralaria.driver.hikvision.module.models;

public record struct ConnectionSettings(string Ip, int Port, string Login, string Password, int PollInterval);
