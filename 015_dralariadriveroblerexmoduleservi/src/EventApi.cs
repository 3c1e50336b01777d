/*
 * Merges two sources of device events into one bounded channel. A polling loop fetches all devices
 * through the API on a fixed interval and turns each device value, plus an optional damper status,
 * into state events. A WebSocket loop reads JSON messages and turns each into an event followed by
 * an emulated state. GetEvents starts both loops and yields whatever either writes. Either loop
 * completes the channel when it exits, so the first loop to stop ends the stream for both.
 */
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;
using System.Threading.Channels;
using dralaria.driver.oblerex.module.consts;
using dralaria.driver.oblerex.module.services.api.interfaces;
using dralaria.driver.oblerex.module.services.api.models;
using dralaria.lib.driver.utility;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.oblerex.module.services.api;

internal class EventApi : IEventApi, IDisposable
{
    #region Constructor

    public EventApi(ILogger logger, IStringLocalizer localizer, IOptions<OblerexOptions> options, ISprvsrPlusApi api,
        ClientWebSocket webSocket)
    {
        _webSocket = webSocket;
        _api = api;
        _logger = logger;
        _localizer = localizer;
        _options = options;
    }

    #endregion

    #region Private

    /// <summary>
    /// Repeats until the token is cancelled. A failed device fetch throws, which ends this loop
    /// and, through the deferred completion, the whole stream.
    /// </summary>
    private async Task processStates(CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "{0}: Start processing states", nameof(EventApi));

        // The deferred TryComplete runs on normal exit and on exceptions alike, so the reader in
        // GetEvents stops instead of waiting on a channel nobody writes to.
        using var complete = Defer.Make(() => _channel.Writer.TryComplete());
        while (!token.IsCancellationRequested)
        {
            var devicesResult = await _api.GetDevices(token);
            if (!devicesResult.Success)
            {
                throw new CoreException(devicesResult.Error!, CoreError.DriverCommunicationError);
            }

            await foreach (var state in getDeviceStates(devicesResult.Data!, token))
            {
                // WriteAsync waits while the 50-slot channel is full, so a slow consumer also
                // slows down polling.
                await _channel.Writer.WriteAsync(state, token);
            }

            // The delay starts after a full pass, so passes are spaced by the interval plus the
            // time spent fetching.
            await Task.Delay(_options.Value.StatePollingInterval, token);
        }
    }

    private async IAsyncEnumerable<Event> getDeviceStates(OblerexDeviceAdvancedResponse[] devices,
        [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var device in devices)
        {
            _logger.LogTrace(DriverConsts.LogId, "{0}: Received state\n{1}", nameof(EventApi), device);
            var settings = new Dictionary<string, object>
            {
                ["network_address"] = device.NetworkAddress,
                ["panel_address"] = device.PanelAddress,
                ["layer_address"] = device.LayerAddress,
                ["address"] = device.Address
            };

            const string standardState = "NORMAL";
            const string alarmState = "ALARM";

            var state = device.Value;
            var s = new IxrarenSettings<object>(settings);
            // Only the exact value "Normal" hits the first arm. A value such as "FireAlarm" or
            // "sensor fault" contains a keyword, ignoring case, and maps to ALARM. Anything else,
            // for example "Disabled" or lowercase "normal", falls to NORMAL.
            string eventId = state switch
            {
                "Normal" => standardState,
                _ when (state.Contains("Alarm", StringComparison.InvariantCultureIgnoreCase)
                        || state.Contains("Alert", StringComparison.InvariantCultureIgnoreCase)
                        || state.Contains("Broken", StringComparison.InvariantCultureIgnoreCase)
                        || state.Contains("Fail", StringComparison.InvariantCultureIgnoreCase)
                        || state.Contains("Fault", StringComparison.InvariantCultureIgnoreCase)
                        || state.Contains("Evacuation", StringComparison.InvariantCultureIgnoreCase)) => alarmState,
                _ => standardState,
            };

            yield return new Event(eventId, "AX_OBLEREX_DEVICE", EventType.State, s, DateTime.UtcNow, "");

            // The damper query runs after the device state is yielded and before the next device,
            // adding one API call per flagged device.
            var damperState = await getDamperState(device, token);
            if (!string.IsNullOrEmpty(damperState))
                yield return new Event(damperState, "AX_OBLEREX_DEVICE", EventType.State, s, DateTime.UtcNow, "");
        }
    }

    /// <summary>
    /// Returns an empty string when the device is not flagged or the damper value is not
    /// recognised; the caller then skips the damper event. An API failure throws instead.
    /// </summary>
    private async Task<string> getDamperState(OblerexDeviceAdvancedResponse device, CancellationToken token)
    {
        if (!device.IsSendDamperInfoRequest)
        {
            return string.Empty;
        }
        var request = new DeviceRequestData(device.Id);
        var result = await _api.GetDamperStatusInfo(request, token);
        if (!result.Success)
        {
            throw new CoreException(result.Error!, CoreError.DriverCommunicationError);
        }

        var damper = result.Data!;
        _logger.LogTrace(DriverConsts.LogId, "{0}: Received damper state\n{1}", nameof(EventApi), damper);
        return damper.Value switch
        {
            "Opened" => "DAMPER_OPENED",
            "Closed" => "DAMPER_CLOSED",
            "ChangingDamperStatus" => "DAMPER_CHANGING_STATUS",
            "DamperFault" => "DAMPER_FAULT",
            _ => string.Empty
        };
    }

    /// <summary>
    /// Each pass collects one complete WebSocket message, deserialises it, and writes two items:
    /// the event and a matching state.
    /// </summary>
    private async Task processEvents(CancellationToken token)
    {
        _logger.LogDebug(DriverConsts.LogId, "{0}: Start processing events", nameof(EventApi));

        using var complete = Defer.Make(() => _channel.Writer.TryComplete());
        // Messages longer than 4096 bytes arrive in several receives, and the inner loop appends
        // each chunk to sb until EndOfMessage.
        var buffer = new byte[4096];
        var memory = new Memory<byte>(buffer);

        var sb = new StringBuilder();
        while (!token.IsCancellationRequested)
        {
            ValueWebSocketReceiveResult result;
            while (!token.IsCancellationRequested)
            {
                result = await _webSocket.ReceiveAsync(memory, token);
                sb.Append(Encoding.UTF8.GetString(memory.Span[..result.Count]));
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    // A close frame is treated as a communication error, which ends this loop and
                    // completes the channel.
                    throw new CoreException("Connection closed", CoreError.DriverCommunicationError);
                }
                if (result.EndOfMessage)
                    break;
            }

            var str = sb.ToString();
            // Cleared here so the next message does not start with this one's text.
            sb.Clear();
            _logger.LogTrace(DriverConsts.LogId, "{0}: Received event\n{1}", nameof(EventApi), str);
            var eventInfo = JsonSerializer.Deserialize<OblerexEvent>(str);

            var settings = new Dictionary<string, object>
            {
                ["network_address"] = eventInfo.NetworkAddress,
                ["panel_address"] = eventInfo.PanelAddress,
                ["layer_address"] = eventInfo.LayerAddress,
                ["address"] = eventInfo.DeviceAddress
            };
            var s = new IxrarenSettings<object>(settings);

            const string alarmId = "ALARM";
            const string resetId = "RESET";
            const string miscId = "SYS_INFO";

            // Captions are matched exactly. "Fire Alarm" gives ALARM, "Reset" gives RESET, and any
            // other caption gives SYS_INFO.
            var id = eventInfo.Caption switch
            {
                "Fire Alarm" => alarmId,
                "Reset" => resetId,
                _ => miscId
            };

            // DateTime.TryParse uses the current culture. An unparseable time falls back to the
            // receive time in UTC.
            if (!DateTime.TryParse(eventInfo.EventTime, out var createdAt))
            {
                _logger.LogWarning(DriverConsts.LogId, "Failed to parse event time. EventTime: {0}",
                    eventInfo.EventTime);
                createdAt = DateTime.UtcNow;
            }
            // With both map and location set, the text is the localised map part, a space, the
            // localised location part and a trailing space. With neither set, it is empty.
            var message = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(eventInfo.MapName))
            {
                message.Append((string)_localizer["prm_map", eventInfo.MapName]);
                message.Append(' ');
            }

            if (!string.IsNullOrWhiteSpace(eventInfo.LocationText))
            {
                message.Append((string)_localizer["prm_location", eventInfo.LocationText]);
                message.Append(' ');
            }

            var ev = new Event(id, "AX_OBLEREX_DEVICE", EventType.Event, s, createdAt, message.ToString());
            await _channel.Writer.WriteAsync(ev, token);

            var stateEvent = createEmulatedState(id, s);
            await _channel.Writer.WriteAsync(stateEvent, token);
        }
    }

    /// <summary>
    /// Only ALARM carries over as a state. RESET and SYS_INFO both produce NORMAL, so a reset
    /// returns the device to its standard state.
    /// </summary>
    private Event createEmulatedState(string eventId, ISettings settings)
        => new(eventId == "ALARM" ? "ALARM" : "NORMAL", "AX_OBLEREX_DEVICE", EventType.State, settings,
            DateTime.UtcNow, "");

    #endregion

    #region Public

    public async IAsyncEnumerable<Event> GetEvents(IUnit root,
        [EnumeratorCancellation] CancellationToken token)
    {
        // Both loops share the caller's token. WhenAny produces the first loop to finish, whether
        // it finished normally or by throwing.
        var task = Task.WhenAny(processStates(token), processEvents(token));
        await foreach (var e in _channel.Reader.ReadAllAsync(token))
            yield return e;

        // Reached only after the channel completes. The outer await gives the finished loop, and
        // the inner await rethrows its exception to the consumer.
        await await task;
    }

    /// <summary>
    /// Completing the writer makes a pending ReadAllAsync end normally.
    /// </summary>
    public void Dispose()
    {
        _channel.Writer.TryComplete();
    }

    #endregion

    #region Fields

    private readonly ILogger _logger;
    private readonly IStringLocalizer _localizer;
    private readonly ISprvsrPlusApi _api;
    private readonly ClientWebSocket _webSocket;
    private readonly IOptions<OblerexOptions> _options;
    /// <summary>
    /// Created once per instance and shared by both loops and GetEvents. Once completed by either
    /// loop or by Dispose, it accepts no further writes.
    /// </summary>
    private Channel<Event> _channel = Channel.CreateBounded<Event>(50);

    #endregion
}
