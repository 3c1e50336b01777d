/*
 * Groups host, port, two login/password pairs and a database name into one value.
 */
namespace dralaria.driver.diss.module.models;

public record struct ConnectionSettings(string Ip, int Port, string Login, string Password, string DbName,
    string AuthLogin, string AuthPassword);
