/*
 * Builds the per-port protocol clients for a version 2 device. The config and verify clients each
 * get a newly connected TCP transport to the device address on their fixed port. The event client
 * instead receives the address and the transport factory. The config client is logged in with the
 * password before it is returned, so callers only get an authenticated session, and a rejected
 * login surfaces as a ProtocolException.
 */
using System.Net;
using System.Net.Sockets;

using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.exception;
using dralaria.driver.perco.module.api.impl.api_v2;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.services.perco;

public class ApiFactoryV2
{
    #region api endpoints

    /// <summary>
    /// Fixed TCP ports of the device services; within this class only CONFIG and VERIFY are used.
    /// </summary>
    internal const int ZONE_CNFG = 18901;
    internal const int JOURNAL = 18906;
    internal const int INDICATING = 18904;
    internal const int DEBUG = 18908;
    internal const int VERIFY = 18905;
    internal const int CONFIG = 18902;
    internal const int REG_JOURNAL = 18903;
    #endregion

    private readonly ILoggerFactory _loggerFactory;
    private readonly ITransportFactory<ITransport<byte[]>> _transportFactory;

    public ApiFactoryV2(ILoggerFactory loggerFactory, ITransportFactory<ITransport<byte[]>> transportFactory)
    {
        (_loggerFactory, _transportFactory) = (loggerFactory, transportFactory);
    }

    public async ValueTask<ConfigApi> CreateConfigApi(IPAddress address, ushort session, string pass, CancellationToken token)
    {
        var transport = await _transportFactory.ConnectTcpSocket(new(address, CONFIG), new DataConverter(), token);

        var configApi = new ConfigApi(new(address, CONFIG), transport, session);

        var result = await configApi.Login(pass, token);
        // Any non-OK login result throws with code -1 and the result's error text, so the caller
        // never receives the unauthenticated client.
        if (!result.IsOK)
            throw new ProtocolException(-1, result.Error);

        return configApi;
    }

    /// <summary>
    /// No connection is opened here: the EventApi gets the transport factory rather than a
    /// transport.
    /// </summary>
    public ValueTask<IEventApi> CreateEventApi(IPAddress address, ushort session) =>
        ValueTask.FromResult<IEventApi>(new EventApi(address, _transportFactory, session));

    public async ValueTask<VerifyApi> CreateVerifyApi(IPAddress address, ushort session, CancellationToken token)
    {
        // Uses the VERIFY port and does no login.
        var transport = await _transportFactory.ConnectTcpSocket(new(address, VERIFY), new DataConverter(), token);
        return new(new(address, VERIFY), transport, session);
    }

    private class DataConverter : IDataConverter<byte[]>
    {
        /// <summary>
        /// Identity mapping: frames pass through as the same byte array.
        /// </summary>
        public byte[] Map(byte[] data) => data;
    }
}
