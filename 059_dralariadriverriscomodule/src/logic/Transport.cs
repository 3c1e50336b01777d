/*
 * Carries numbered request/reply exchanges with the panel over one Connection and hands
 * unsolicited packets to a callback. ConnectAsync opens the socket, RunAsync must then be started
 * and left running, because executeAsync only completes when the read loop matches a reply's
 * RefNum to the pending entry in _requests. HandshakeAsync runs next, and after it packets are
 * encrypted. DisposeAsync sends DCN, pauses, and closes the connection.
 */
using System.Collections.Concurrent;
using System.Net;
using dralaria.driver.risco.module.protocol;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.risco.module.logic
{
  /// <summary>
  /// Called by the read loop for packets that no request claims; a non-null result is sent back
  /// under the same RefNum.
  /// </summary>
  internal delegate ValueTask<RiscoMsg?> ProcessEventDelegate(Packet packet);

  internal sealed class Transport(IStringLocalizer localizer, ILogger logger, IPEndPoint endPoint) : IAsyncDisposable
  {
    private readonly Connection _connection = new(endPoint);
    private readonly ILogger _log = logger;
    private readonly IStringLocalizer _localizer = localizer;

    private bool _isDisposed;
    /// <summary>
    /// Last reference number handed out to a request; getNextRef keeps it within 0–49.
    /// </summary>
    private byte _refNum;
    /// <summary>
    /// Pending requests keyed by reference number; each entry is removed in executeAsync's finally
    /// block.
    /// </summary>
    private ConcurrentDictionary<byte, TaskCompletionSource<Packet>> _requests = [];
    private Task _task = Task.CompletedTask;

    internal bool IsAlive => _connection.IsAlive;
    internal EndPoint EndPoint => _connection.EndPoint;

    internal async ValueTask ConnectAsync(CancellationToken token)
    {
      await _connection.OpenAsync(token);
      _log.LogInformation(Const.LOG_ID, $"{_connection.EndPoint} transport connection established");
    }

    internal async ValueTask HandshakeAsync(int accessCode, CancellationToken token)
    {
      // RID, RMT and LCL must all succeed before encryption is switched on; any failure throws
      // first, and RID's value is what EncryptPacketsWith receives.
      var rid = await ReadAsync<ushort>("RID");
      await WriteAsync("RMT", accessCode);
      await CmdAsync("LCL");
      _connection.EncryptPacketsWith(rid);
      _log.LogInformation(Const.LOG_ID, $"{_connection.EndPoint} transport encryption enabled");
    }

    internal async Task RunAsync(ProcessEventDelegate? processEvent, CancellationToken token)
    {
      _log.LogDebug(Const.LOG_ID, $"{_connection.EndPoint} transport task started");
      while (true)
      {
        // Cancellation is checked only between packets, so the token alone does not interrupt a
        // blocked read.
        token.ThrowIfCancellationRequested();
        try
        {
          var packet = await _connection.ReadAsync();
          _log.LogDebug(Const.LOG_ID, $"{_connection.EndPoint} transport received {packet}");
          // TrySetResult fails for a request that already timed out or was cancelled, so the late
          // reply falls through to the checks below.
          if (_requests.TryGetValue(packet.RefNum, out var request)
            && request.TrySetResult(packet))
          {
            continue;
          }
          // Numbers below 50 belong to our own requests, so an unmatched one is only logged.
          if (packet.RefNum >= 50 && processEvent is not null)
          {
            var resp = await processEvent(packet);
            if (resp is not null)
            {
              packet = new(packet.RefNum, resp);
              await _connection.WriteAsync(packet);
              _log.LogDebug(Const.LOG_ID, $"{_connection.EndPoint} transport replied {packet}");
            }
          }
          else
            _log.LogWarning(Const.LOG_ID, $"{_connection.EndPoint} transport unhandled {packet}");
        }
        catch (Exception e) when (_connection.IsAlive)
        {
          // Errors are logged and the loop goes on only while the connection is alive; otherwise
          // the exception ends the task.
          _log.LogError(Const.LOG_ID, e, $"{_connection.EndPoint} transport error: {e.Message}");
        }
      }
    }

    internal async Task CmdAsync(string cmd)
    {
      var response = await executeAsync(new RiscoMsg(cmd));
      // Only ACK counts as success; any other reply becomes a RiscoException carrying its Cmd.
      if (response.Cmd != "ACK")
        throw new RiscoException(response.Cmd);
    }

    internal async Task<T?> ReadAsync<T>(string cmd, object? parm = null)
    {
      // A read is the command, the optional parameter and '?', e.g. ReadAsync("ZSTT", 3) sends
      // ZSTT3?.
      var request = new RiscoMsg($"{cmd}{parm}?");
      var response = await executeAsync(request);
      // Unlike CmdAsync, any reply that Protocol.ResultCode does not mark as an error is accepted
      // and its value converted to T.
      if (Protocol.ResultCode.IsError(response.Cmd))
        throw new RiscoException(response.Cmd);

      return response.GetValue<T>();
    }

    internal async Task WriteAsync(string cmd, object value)
    {
      var response = await executeAsync(new RiscoMsg(cmd, value));
      if (response.Cmd != "ACK")
        throw new RiscoException(response.Cmd);
    }

    private async Task<RiscoMsg> executeAsync(RiscoMsg riscoMsg)
    {
      if (!_connection.IsAlive)
      {
        _log.LogDebug(Const.LOG_ID, $"{_connection.EndPoint} transport execute failed: no connection");
        throw new Exception(_localizer["err_no_connection"]);
      }

      var packet = new Packet(getNextRef(), riscoMsg);
      // If a request with the same number is still pending after the numbers wrapped, that older
      // request is cancelled and replaced.
      var request = _requests.AddOrUpdate(packet.RefNum, _ => new(), (r, old) =>
      {
        _log.Log(LogLevel.Warning, Const.LOG_ID, $"{_connection.EndPoint} transport request cancelled {packet}");
        old.TrySetCanceled();
        return new();
      });

      // Each request waits at most 15 seconds; the timer faults its completion source with a
      // TimeoutException.
      var timeout = TimeSpan.FromSeconds(15);
      try
      {
        using var cts = new CancellationTokenSource(timeout);
        using var reg = cts.Token.Register(() =>
        {
          request.TrySetException(new TimeoutException(_localizer["err_device_not_responding"]));
        });
        await _connection.WriteAsync(packet);
        _log.LogDebug(Const.LOG_ID, $"{_connection.EndPoint} transport sent {packet}");

        // When Alive completes before the reply, it is awaited so that a fault on the connection
        // is thrown here.
        if (await Task.WhenAny(request.Task, _connection.Alive) == _connection.Alive)
          await _connection.Alive;

        return (await request.Task).Body!;
      }
      catch (Exception e)
      {
        _log.LogError(Const.LOG_ID, e, $"{_connection.EndPoint} transport request failed {packet}");
        request.TrySetException(e);
        // A timeout closes the whole connection, not only this request.
        if (e is TimeoutException)
          _connection.Dispose();
        throw;
      }
      finally
      {
        _requests.TryRemove(packet.RefNum, out _);
      }
    }

    /// <summary>
    /// From 0 the first request gets 1; after 49 comes 0, so numbers cycle through 50 values.
    /// </summary>
    private byte getNextRef() =>
      _refNum = _refNum == 49 ? (byte)0 : (byte)(_refNum + 1);

    public async ValueTask DisposeAsync()
    {
      // Repeated calls return at once, so only the first one sends DCN.
      if (_isDisposed)
        return;

      _isDisposed = true;
      try
      {
        if (_connection.IsAlive)
        {
          _log.LogInformation(Const.LOG_ID, $"{_connection.EndPoint} transport disconnecting");
          // DCN goes through executeAsync, so its ACK arrives only while the read loop is still
          // running; a failure is logged, not thrown.
          await CmdAsync("DCN");
          _log.LogDebug(Const.LOG_ID, $"{_connection.EndPoint} transport disconnection 5 second delay");
          await Task.Delay(TimeSpan.FromSeconds(5));
        }
      }
      catch (Exception e)
      {
        _log.LogError(Const.LOG_ID, e, $"{_connection.EndPoint} transport disconnect failed {e.GetType().Name}: {e.Message}");
      }
      // The connection is closed even when DCN failed or the link was already down.
      _connection.Dispose();
      GC.SuppressFinalize(this);
    }
  }
}
