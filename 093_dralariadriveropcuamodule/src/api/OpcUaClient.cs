/*
 * Opens a new OPC UA session from the connection parameters on every call. It uses the configured
 * application configuration, or a bare one named DriverConsts.ASM when none is set. The caller
 * owns the session and disposes it.
 */
using dralaria.driver.opc.ua.module.consts;
using dralaria.driver.opc.ua.module.interfaces;
using dralaria.driver.opc.ua.module.models;
using Microsoft.Extensions.Options;
using Opc.Ua;
using Opc.Ua.Client;

namespace dralaria.driver.opc.ua.module.api;

public class OpcUaClient(IOptions<OpcUaOptions> options) : IOpcUaClient
{
    public async Task<ISession> Connect(ConnectionParameters parameters, CancellationToken token)
    {
        var configuration = options.Value.ApplicationConfiguration ?? new ApplicationConfiguration { ApplicationName = DriverConsts.ASM };
        return await Session.Create(configuration, parameters.Url, parameters.SecurityMode, parameters.SecurityPolicy, parameters.Certificate,
            parameters.Username, parameters.Password, parameters.KeepAliveInterval, token);
    }
}
