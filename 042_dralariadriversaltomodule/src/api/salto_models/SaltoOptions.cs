/*
 * Options record; TcpClientSettings.ReceiveTimeout defaults to 10 and is init-only.
 */
namespace dralaria.driver.salto.module.api.salto_models;

public record SaltoOptions
{
    public TcpClientSettings TcpClientSettings { get; set; }
}

public record TcpClientSettings
{
    public int ReceiveTimeout { get; init; } = 10;
}
