/*
 * RubezhApi drives one device, identified by a serial number, over a single byte-array transport,
 * and exposes every Rubezh API interface through one object. A Connect overload must run first: it
 * opens a TCP, UDP or serial transport through the factory and records whether Ethernet framing
 * applies. Some calls are handled by helper objects (BcpApi and others), which are built with this
 * instance, the serial number and the logger. The remaining calls build a RubezhRequestPacket and
 * pass it to SendRequest. SendRequest allows one exchange at a time, retries up to three times and
 * accepts only a reply with the same base command.
 */
using System.Net;
using System.Net.Sockets;
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.services.api.device_api;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using dralaria.driver.rubezh_08.module.services.api.models.responses;
using dralaria.driver.rubezh_08.module.transport;
using static dralaria.driver.rubezh_08.module.transport.Protocol;
using dralaria.driver.rubezh_08.module.transport.models;
using dralaria.lib.driver.service;
using dralaria.lib.driver.transport;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.rubezh_08.module.services.api;

internal partial class RubezhApi
    : IRubezhApi,
        IRubezhBcpApi,
        IRubezhReadConfigApi,
        IRubezhChangeConfigApi,
        IRubezhPersonApi,
        IRubezhAccessLevelApi,
        IRubezhTimezoneApi,
        IRubezhControlApi,
        IRubezhTcoStateApi,
        IRubezhSuStateApi,
        IContextApi,
        IDisposable
{
    private readonly ILogger _logger;
    private readonly IOptions<RubezhOptions> _options;
    /// <summary>
    /// Put into every request packet this class builds and passed to each helper, so all traffic
    /// from this instance targets the same device.
    /// </summary>
    private readonly ushort _serialNumber;
    /// <summary>
    /// Acts as a lock so that only one request/response exchange uses the transport at a time.
    /// Replies are matched only by base command, so overlapping exchanges could take each other's
    /// replies.
    /// </summary>
    private readonly SemaphoreSlim _semaphore = new(1, 1);

    private readonly ITransportFactory<ITransport<byte[]>> _transportFactory;

    /// <summary>
    /// The helper objects below are created once in the constructor, before any transport exists,
    /// and stay for the life of this instance. Dispose does not dispose them.
    /// </summary>
    private BcpApi _bcpApi;

    private UserApi _userApi;

    private device_api.AccessLevelApi _accessLevelApi;

    private device_api.TimezoneApi _timezoneApi;

    private GroupApi _groupApi;

    private ScriptApi _scriptApi;

    private InstructionApi _instructionApi;

    private SuApi _suApi;

    private TcoApi _tcoApi;

    private TrainApi _trainApi;

    private TrainAnalogApi _trainAnalogApi;

    private WordApi _wordApi;

    private ZoneApi _zoneApi;

    /// <summary>
    /// Null until a Connect overload succeeds, replaced on every later Connect, and null again
    /// after Dispose. While it is null, SendRequest fails without sending.
    /// </summary>
    private ITransport<byte[]> _transport;

    /// <summary>
    /// Set by whichever Connect ran last. It selects the packet framing in both GetRawData and
    /// Parse, so requests and replies always use the same framing mode.
    /// </summary>
    private bool _isEthernet;

    private bool _disposed;

    /// <summary>
    /// No I/O happens here. The instance cannot exchange data until Connect is called.
    /// </summary>
    public RubezhApi(
        ushort serialNumber,
        ILogger logger,
        IOptions<RubezhOptions> options,
        ITransportFactory<ITransport<byte[]>> transportFactory
    )
    {
        _serialNumber = serialNumber;
        _logger = logger;
        _options = options;
        _transportFactory = transportFactory;
        _bcpApi = new BcpApi(serialNumber, this, _logger);
        _userApi = new UserApi(serialNumber, this, _logger);
        _accessLevelApi = new device_api.AccessLevelApi(serialNumber, this, _logger);
        _timezoneApi = new device_api.TimezoneApi(serialNumber, this, _logger);
        _groupApi = new GroupApi(serialNumber, this, _logger);
        _scriptApi = new ScriptApi(serialNumber, this, _logger);
        _instructionApi = new InstructionApi(serialNumber, this, _logger);
        _suApi = new SuApi(serialNumber, this, _logger);
        _tcoApi = new TcoApi(serialNumber, this, _logger);
        _trainApi = new TrainApi(serialNumber, this, _logger);
        _trainAnalogApi = new TrainAnalogApi(serialNumber, this, _logger);
        _wordApi = new WordApi(serialNumber, this, _logger);
        _zoneApi = new ZoneApi(serialNumber, this, _logger);
    }

    public ushort SerialNumber => _serialNumber;

    /// <summary>
    /// A second call returns at once because of the _disposed flag. After disposal, a SendRequest
    /// call fails with ObjectDisposedException from the semaphore wait, not with a failed
    /// ApiResult.
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;

        _semaphore.Dispose();
        _transport?.Dispose();
        _transport = null;
    }

    public async Task Connect(EthernetSettings settings, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{service}] Connecting. Settings: {settings}", nameof(RubezhApi), settings);
        if (!IPEndPoint.TryParse($"{settings.IpAddress}:{settings.Port}", out var endpoint))
        {
            _logger.LogError(
                Driver.LogId,
                "[{service}] IP endpoint is invalid. Ip: {ip}. Port: {port}",
                nameof(RubezhApi),
                settings.IpAddress,
                settings.Port
            );
            throw new CoreException("IP endpoint is invalid", CoreError.BadOptions);
        }

        _isEthernet = true;

        var converter = new DefaultConverter();
        // The previous transport is closed before the new one is opened, so this instance never
        // holds two connections.
        _transport?.Dispose();
        // Only TCP and UDP are handled. Any other ProtocolType throws NotSupported after the old
        // transport has already been disposed.
        _transport = settings.Protocol switch
        {
            ProtocolType.Tcp => await _transportFactory.ConnectTcpSocket(endpoint, converter, token),
            ProtocolType.Udp => await _transportFactory.ConnectUdpSocket(endpoint, converter, token),
            _ => throw new CoreException("Unknown protocol", CoreError.NotSupported),
        };
    }

    /// <summary>
    /// Works like the Ethernet overload but does no validation here. Port and baud rate go straight
    /// to the factory, and _isEthernet is cleared so serial framing is used.
    /// </summary>
    public async Task Connect(SerialSettings settings, CancellationToken token)
    {
        _logger.LogDebug(Driver.LogId, "[{service}] Connecting. Settings: {settings}", nameof(RubezhApi), settings);
        _isEthernet = false;

        var converter = new DefaultConverter();
        _transport?.Dispose();
        _transport = await _transportFactory.ConnectSerialPort(
            settings.Port,
            settings.BaudRate,
            converter,
            token
        );
    }

    /// <summary>
    /// Races the BCP heartbeat against HeartbeatTimeout. If the delay finishes first, it returns a
    /// failed result and leaves the heartbeat task running, uncancelled. If the token is cancelled,
    /// the delay task completes first in its canceled state, so this method reports a timeout
    /// instead of throwing.
    /// </summary>
    public async ValueTask<ApiResult> Heartbeat(CancellationToken token)
    {
        var delay = Task.Delay(_options.Value.HeartbeatTimeout, token);
        var heartbeat = _bcpApi.Heartbeat(token);
        // SendRequest waits up to the same HeartbeatTimeout for each attempt. So a heartbeat whose
        // first attempt gets no reply is usually reported as timed out here before its retries
        // finish.
        return await Task.WhenAny(heartbeat, delay) == delay ? new ApiResult(false, "Heartbeat has timed out") : await heartbeat;
    }

    public async ValueTask<ApiResult<RubezhVersionInfo>> GetVersion(CancellationToken token)
    {
        return await _bcpApi.GetVersion(token);
    }

    public async Task<ApiResult<DateTime>> GetTime(CancellationToken token)
    {
        return await _bcpApi.GetTime(token);
    }

    public async Task<ApiResult> SetTime(DateTime date, CancellationToken token)
    {
        return await _bcpApi.SetTime(date, token);
    }

    public async Task<ApiResult> SyncTime(bool isUtc, CancellationToken token)
    {
        // The clock is read before the request waits for the lock. Time spent queued behind other
        // requests is therefore not reflected in the value sent.
        var time = isUtc ? DateTime.UtcNow : DateTime.Now;
        return await _bcpApi.SyncTime(time, token);
    }

    /// <summary>
    /// Sends the bare command code with no payload and returns the parsed reply as is. Unlike
    /// SendCommand, it does not turn a non-OK return code into a failure, so callers must check
    /// Result.ReturnCode themselves.
    /// </summary>
    public ValueTask<ApiResult<RubezhResponsePacket>> GetStateWord(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x81), token);
    }

    public async ValueTask<ApiResult<RubezhCard>> GetIdentifier(CancellationToken token)
    {
        return await _bcpApi.GetIdentifier(token);
    }

    public async ValueTask<ApiResult<IReadOnlyCollection<RubezhEvent>>> GetBufferedIdentifiers(
        CancellationToken token
    )
    {
        return await _bcpApi.GetBufferedIdentifiers(token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetScreen(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x82), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetProtocolRecord(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x86), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetContolLicense(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8A), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetUserIdentifier(CancellationToken token)
    {
        // Sends the same command code as GetUserIdCodeBuffer, so the two methods produce identical
        // requests.
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8C), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> WolGetProtocolRecord(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8D), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetExtProtocolRecord(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x90), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> WolGetExtProtocolRecord(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x91), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetBcpInfo(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x95), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetSystemError(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x96), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetUserIdCodeBuffer(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8C), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetNet2BcpState(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x98), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> GetRubiconRptSeatOfFire(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x99), token);
    }

    /// <summary>
    /// Sends a caller-supplied payload under the given base command. A successful exchange whose
    /// ReturnCode is not OK becomes a failed result whose message is the code's name. Transport
    /// failures are passed through unchanged.
    /// </summary>
    public async ValueTask<ApiResult<RubezhResponsePacket>> SendCommand(
        byte[] data,
        BaseCommands baseCommand,
        CancellationToken token
    )
    {
        var result = await SendRequest(new RubezhRequestPacket(_serialNumber, baseCommand, data), token);
        return result is { Success: true, Result.ReturnCode: not ReturnCodes.OK }
            ? new ApiResult<RubezhResponsePacket>(false, null, result.Result.ReturnCode.ToString())
            : result;
    }

    /// <summary>
    /// Holds the lock for the whole exchange, including retries, pauses and logging. Every other
    /// call on this instance waits until it returns or throws.
    /// </summary>
    internal async ValueTask<ApiResult<RubezhResponsePacket>> SendRequest(
        RubezhRequestPacket request,
        CancellationToken token
    )
    {
        // If the token is cancelled while waiting, this throws before the lock is taken, so no
        // release is owed.
        await _semaphore.WaitAsync(token);
        // The deferred release runs on every exit path, including the rethrown cancellation and
        // socket exceptions below. Without it, one exception would block every later request.
        using var semaphoreRelease = Defer.Make(() => _semaphore.Release());
        // The bytes are framed once for the current transport mode and reused unchanged on every
        // retry.
        var data = request.GetRawData(_isEthernet).ToArray();
        var requestId = NewRequestId();
        // The check avoids building the hex dump when trace logging is off. The dump renders bytes
        // such as 0x01 and 0xAB as "01 AB".
        if (_logger.IsEnabled(LogLevel.Trace))
        {
            _logger.LogTrace(
                Driver.LogId,
                "[{service}] Request{{{requestId}}}: {request}. Raw: {raw}",
                nameof(RubezhApi),
                requestId,
                request,
                string.Join(' ', data.Select(x => x.ToString("X2")))
            );
        }

        // Each pass sends the request once. An empty reply, a timeout, an unparseable or
        // mismatched reply, or another non-socket exception each uses up one attempt.
        var attempt = 0;
        while (attempt < 3)
        {
            token.ThrowIfCancellationRequested();
            // A missing transport ends the call at once with a failed result and no retries. This
            // covers calls made before Connect or after Dispose.
            if (_transport == null)
            {
                _logger.LogWarning(Driver.LogId, "[{service}] Transport is unavailable", nameof(RubezhApi));
                return new ApiResult<RubezhResponsePacket>(false, null, "Transport is unavailable");
            }

            try
            {
                await _transport.Send(data, token);

                // Each attempt waits at most HeartbeatTimeout for a reply. A timeout is raised as
                // TimeoutException so the general catch below logs it and counts it as a failed
                // attempt.
                var timeout = Task.Delay(_options.Value.HeartbeatTimeout, token);
                var receive = _transport.Receive(token).AsTask();
                if (await Task.WhenAny(receive, timeout) == timeout)
                {
                    throw new TimeoutException();
                }

                var p = await receive;
                // An empty read is treated as no reply: wait 200 ms and retry. The continue skips
                // the increment at the bottom, so this case is counted only once.
                if (p.Length == 0)
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(200), token);
                    ++attempt;
                    continue;
                }

                // Parse may return null. Both a null result and a reply whose base command differs
                // from the request are logged as invalid and retried by resending the same bytes.
                var result = RubezhResponsePacket.Parse(p, _isEthernet);
                if (result is not null && result.BaseCommand == request.BaseCommand)
                {
                    if (_logger.IsEnabled(LogLevel.Trace))
                    {
                        _logger.LogTrace(
                            Driver.LogId,
                            "[{service}] Response{{{requestId}}}: {response}. Raw: {raw}",
                            nameof(RubezhApi),
                            requestId,
                            result,
                            string.Join(' ', p.Select(x => x.ToString("X2")))
                        );
                    }

                    // Success carries an empty message. The device return code is not checked
                    // here; SendCommand does that.
                    return new ApiResult<RubezhResponsePacket>(true, result, "");
                }

                _logger.LogWarning(
                    Driver.LogId,
                    "[{service}] Invalid response{{{requestId}}}: {response}. Raw: {raw}",
                    nameof(RubezhApi),
                    requestId,
                    result,
                    string.Join(' ', p.Select(x => x.ToString("X2")))
                );
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (SocketException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // The attempt number is logged 1-based, so the third failure appears as 3/3.
                _logger.LogError(
                    Driver.LogId,
                    ex,
                    "[{service}] Failed to send request. Attempt: {attempt}/3",
                    nameof(RubezhApi),
                    attempt + 1
                );
            }

            ++attempt;
        }

        // Reached after three failed attempts. For example, an empty read, then a timeout, then a
        // mismatched reply gives three sends, with one 200 ms pause after the empty read.
        _logger.LogError(
            Driver.LogId,
            "[{service}] Failed to send request after several attempts",
            nameof(RubezhApi)
        );
        return new ApiResult<RubezhResponsePacket>(false, null, "Failed to send request");
    }

    /// <summary>
    /// Like the other parameterless commands, this sends only the command code with the serial
    /// number and returns the reply without checking the return code.
    /// </summary>
    public ValueTask<ApiResult<RubezhResponsePacket>> TcoControl(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x87), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> TcoMultControl(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x88), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> TcoArrayControl(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x93), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> WolTcoControl(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8E), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> WolTcoMultControl(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8F), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> SovaControl(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x94), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> ConsoleOut(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x83), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> Clock(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x89), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> BcpSoundOff(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x8B), token);
    }

    public ValueTask<ApiResult<RubezhResponsePacket>> ObjectDoAction(CancellationToken token)
    {
        return SendRequest(new RubezhRequestPacket(_serialNumber, (BaseCommands)0x92), token);
    }

    /// <summary>
    /// These BCP configuration reads are forwarded unchanged to the BcpApi helper created in the
    /// constructor.
    /// </summary>
    public async ValueTask<ApiResult<RubezhBcpAccessData>> GetBcpAccessData(CancellationToken token)
    {
        return await _bcpApi.GetAccessData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpPrinterData>> GetBcpPrinterData(CancellationToken token)
    {
        return await _bcpApi.GetPrinterData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpPcData>> GetBcpPcData(CancellationToken token)
    {
        return await _bcpApi.GetPcData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpRNetData>> GetBcpRNetData(CancellationToken token)
    {
        return await _bcpApi.GetRNetData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpUserIdRecordData>> GetBcpUserData(CancellationToken token)
    {
        return await _bcpApi.GetUserData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpCommonData>> GetBcpCommonData(CancellationToken token)
    {
        return await _bcpApi.GetCommonData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpForcingPinCodeData>> GetBcpForcingPinCodeData(CancellationToken token)
    {
        return await _bcpApi.GetForcingPinCodeData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpExtraData>> GetBcpExtraData(CancellationToken token)
    {
        return await _bcpApi.GetExtraData(token);
    }

    public async ValueTask<ApiResult<RubezhBcpNetworkData>> GetBcpNetworkData(CancellationToken token)
    {
        return await _bcpApi.GetNetworkData(token);
    }
}
