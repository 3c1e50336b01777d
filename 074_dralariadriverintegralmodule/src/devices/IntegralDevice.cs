/*
 * Watches one controller's address by repeatedly opening and closing a TCP connection, and turns
 * each result into messages for the device's consumer. The constructor starts the loop at once on
 * a token linked to the caller's, so checks begin before the device is registered anywhere;
 * Dispose stops it and removes the device from the endpoint by address. SessionID and IsConnected
 * are set only inside the loop.
 */
using System.Net;
using System.Net.Sockets;
using dralaria.driver.integral.module.api;
using dralaria.driver.integral.module.consts;
using dralaria.driver.integral.module.interfaces;
using dralaria.driver.integral.module.utils;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.integral.module.devices;

/// <summary>
/// One controller: checks every 5 s that its address answers, names a new session (the ident of its
/// requests) on each connection and reports the connection to the consumer at each check; a new
/// reason of a failed connection also reaches the consumer as an error message.
/// </summary>
public class IntegralDevice : IDisposable
{
    private readonly IIntegralEndpoint _endpoint;
    private readonly ILogger _logger;
    private readonly CancellationTokenSource _cts;

    public IPAddress Address { get; }
    public int Port { get; }
    public IMessageConsumer Consumer { get; }
    public string SessionID { get; private set; } = string.Empty;
    public bool IsConnected { get; private set; }

    public IntegralDevice(IPAddress address, int port, IMessageConsumer consumer, IIntegralEndpoint endpoint, ILogger logger, CancellationToken token)
    {
        Address = address;
        Port = port;
        Consumer = consumer;
        _endpoint = endpoint;
        _logger = logger;
        // Linked so that cancelling the caller's token or calling Dispose both stop the loop.
        _cts = CancellationTokenSource.CreateLinkedTokenSource(token);
        _ = Task.Run(() => watch(_cts.Token));
    }

    /// <summary>
    /// The children the controller lists, by address, with whether each is active.
    /// </summary>
    public async Task<Dictionary<string, bool>> ChildStateMonitoring(CancellationToken token)
    {
        var result = await this.DownloadDeviceTree(_logger, token);
        // A missing result yields an empty dictionary; two children with the same address make
        // ToDictionary throw.
        return result.Result?.Childs.ToDictionary(c => c.Address, c => c.Active) ?? new Dictionary<string, bool>();
    }

    private async Task watch(CancellationToken token)
    {
        string? lastError = null;
        while (!token.IsCancellationRequested)
        {
            string? error = null;
            try
            {
                using var client = new TcpClient();
                // The connection is disposed right after connecting; only reachability is tested
                // and no data is sent.
                await client.ConnectAsync(Address, Port, token);
            }
            catch (Exception ex) when (!token.IsCancellationRequested)
            {
                error = ex.Message;
            }
            catch (OperationCanceledException)
            {
                break;
            }

            try
            {
                // Repeats of the same message are reported once: refused, refused, success,
                // refused reports the first and the last only, because a success resets lastError
                // to null.
                if (error != null && error != lastError)
                {
                    _logger.LogError(PARAMS.LoggerID, "Controller {0}:{1} cannot be reached: {2}", Address, Port, error);
                    await Consumer.ProcessMessage(new InternalMessage(Address, InternalMessageType.Error, error), token);
                }
                lastError = error;

                if ((error == null) != IsConnected)
                {
                    IsConnected = error == null;
                    // A new GUID is made only on a change from disconnected to connected, so a
                    // steady connection keeps one SessionID across checks.
                    SessionID = IsConnected ? Guid.NewGuid().ToString("N") : string.Empty;
                }
                await Consumer.ProcessMessage(new ConnectionInformation(Address, IsConnected), token);

                await Task.Delay(5_000, token);
            }
            catch (OperationCanceledException)
            {
                break;
            }
            catch (Exception ex)
            {
                // After a failure here the delay is skipped, so the next check starts immediately.
                _logger.LogError(PARAMS.LoggerID, "Controller {0}:{1}: {2}", Address, Port, ex.Message);
            }
        }
    }

    public void Dispose()
    {
        _cts.Cancel();
        _endpoint.UnRegister(Address);
    }
}
