using System.Collections.Concurrent;
using System.Net;
using dralaria.driver.risco.module.protocol;
using dralaria.driver.risco.module.service;
using dralaria.driver.risco.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.risco.module.logic
{
  /// <summary>
  /// Panel operations. Device actions take only an action name, while zone, partition and output
  /// actions also take the item number.
  /// </summary>
  public interface IRISCOAPI : IDisposable
  {
    void Initialize(RootNode<IRISCOAPI> root);
    ValueTask RunAsync(CancellationToken token);
    ValueTask<ObjectGraph> DownloadObjectGraph(CancellationToken token);
    ValueTask PerformDeviceAction(string action, CancellationToken token);
    ValueTask PerformZoneAction(string action, int number, CancellationToken token);
    ValueTask PerformPartAction(string action, int number, CancellationToken token);
    ValueTask PerformOutputAction(string action, int number, CancellationToken token);
  }

  /// <summary>
  /// One session with the panel at the root's device_ip and device_port: it logs in with the
  /// access code, reads the status of the panel and of every unit, then turns the status changes
  /// the panel pushes into states and events on the root's data bus.
  /// </summary>
  internal class RISCOAPI(ILogger<RISCOAPI> logger, IStringLocalizer<RISCODriver> localizer) : IRISCOAPI
  {
    /// <summary>
    /// A status is read as, and pushed by the panel as, this command plus the unit's number.
    /// </summary>
    private static readonly Dictionary<string, string> _statusCmds = new()
    {
      [Const.TYPE_DEVICE] = "SSTT",
      [Const.TYPE_ZONE] = "ZSTT",
      [Const.TYPE_PART] = "PSTT",
      [Const.TYPE_OUTPUT] = "OSTT"
    };

    private readonly ConcurrentDictionary<IUnit, IStatusEvaluator> _evaluators = new();
    private RootNode<IRISCOAPI> _root = null!;
    private Transport? _transport;

    private Transport connected => _transport ?? throw new Exception(localizer["err_no_connection"]);

    public void Initialize(RootNode<IRISCOAPI> root) => _root = root;

    public async ValueTask RunAsync(CancellationToken token)
    {
      var endPoint = new IPEndPoint(IPAddress.Parse(_root.Settings.Get<string>(Const.PRM_DEVICE_IP)!),
                                    _root.Settings.Get<int>(Const.PRM_DEVICE_PORT));
      var transport = _transport = new Transport(localizer, logger, endPoint);
      // Cancelling sends DCN and closes the socket, which ends the read loop.
      await using var reg = token.Register(() => _ = transport.DisposeAsync());
      try
      {
        await transport.ConnectAsync(token);
        var run = transport.RunAsync(processEvent, token);
        await transport.HandshakeAsync(_root.Settings.Get<int>(Const.PRM_DEVICE_ACCESS_CODE), token);
        foreach (var unit in units())
          await update(unit, (await transport.ReadAsync<string>(statusCmd(unit)))!, token);
        await _root.DataBus.Write(Utils.CreateEvent(_root, localizer, Const.EVT_CONNECTED), token);
        try
        {
          await run;
        }
        catch (Exception) when (!token.IsCancellationRequested)
        {
          // The panel ended the session.
          await _root.DataBus.Write(Utils.CreateEvent(_root, localizer, Const.EVT_DISCONNECTED), CancellationToken.None);
        }
      }
      finally
      {
        await transport.DisposeAsync();
      }
    }

    public async ValueTask<ObjectGraph> DownloadObjectGraph(CancellationToken token) => new()
    {
      Zones = numbers(await connected.ReadAsync<int>("ZCNT")).Select(n => new ZoneInfo { Number = n }).ToList(),
      Parts = numbers(await connected.ReadAsync<int>("PCNT")).Select(n => new PartInfo { Number = n }).ToList(),
      Outputs = numbers(await connected.ReadAsync<int>("OCNT")).Select(n => new OutputInfo { Number = n }).ToList()
    };

    public async ValueTask PerformDeviceAction(string action, CancellationToken token) =>
      await connected.CmdAsync(action);

    public async ValueTask PerformZoneAction(string action, int number, CancellationToken token) =>
      await connected.WriteAsync(action, number);

    public async ValueTask PerformPartAction(string action, int number, CancellationToken token) =>
      await connected.WriteAsync(action, number);

    public async ValueTask PerformOutputAction(string action, int number, CancellationToken token) =>
      await connected.WriteAsync(action, number);

    public void Dispose() => _ = _transport?.DisposeAsync();

    /// <summary>
    /// The panel pushes a status change as CMD=STATUS, for example ZSTT3=O--; each event is
    /// acknowledged.
    /// </summary>
    private async ValueTask<RiscoMsg?> processEvent(Packet packet)
    {
      if (packet.Body is { Type: MsgType.Write } msg && units().FirstOrDefault(u => statusCmd(u) == msg.Cmd) is { } unit)
        await update(unit, msg.Value!, CancellationToken.None);
      return new RiscoMsg("ACK");
    }

    private async ValueTask update(IUnit unit, string status, CancellationToken token)
    {
      var evaluator = _evaluators.GetOrAdd(unit, StatusEvaluator.Create);
      // Events compare with the previous status, so they are taken before the state moves on.
      var events = evaluator.EvaluateEvents(status).ToList();
      if (evaluator.UpdateState(status) && Utils.UpdateAllStates(unit, localizer, evaluator.State))
        await _root.DataBus.Write(unit.ListCurrentStates, token);
      foreach (var evt in events)
        await _root.DataBus.Write(Utils.CreateEvent(unit, localizer, evt), token);
    }

    private IEnumerable<IUnit> units() => _root.GetChildren().Prepend(_root);

    private static string statusCmd(IUnit unit) => _statusCmds[unit.InternalType] + (unit as RISCOUnit)?.Number;

    private static IEnumerable<int> numbers(int count) => Enumerable.Range(1, count);
  }
}
