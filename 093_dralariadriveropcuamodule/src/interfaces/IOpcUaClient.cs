using dralaria.driver.opc.ua.module.models;
using Opc.Ua.Client;

namespace dralaria.driver.opc.ua.module.interfaces;

/// <summary>
/// Opens sessions to OPC UA servers with the application's configuration.
/// </summary>
public interface IOpcUaClient
{
    Task<ISession> Connect(ConnectionParameters parameters, CancellationToken token);
}
