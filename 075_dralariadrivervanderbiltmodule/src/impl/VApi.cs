using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using dralaria.driver.vanderbilt.module.impl.items;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// The receiver of a device: panels dial its TCP port (the root's _rct_tcp_ip and _rct_tcp_port),
/// and each connection from the address of a panel unit (_ip) is served by a Panel bound to that
/// unit. A connection from an address no panel unit has is closed, and the address is offered as a
/// new panel by the next download.
/// </summary>
public class VApi : IDisposable, IAsyncDisposable
{
    private readonly ILogger _logger;
    private readonly RootNode<VApi> _root;
    private readonly IStringLocalizer _localizer;
    private readonly IFactory _factory;
    private readonly SessionIdGenerator _sessionIdGenerator = new();
    private readonly ConcurrentDictionary<string, Panel> _panels = new();
    private readonly ConcurrentDictionary<string, bool> _unknownPanels = new();
    private readonly CancellationTokenSource _cts = new();
    private TcpListener? _listener;
    private Task _acceptTask = Task.CompletedTask;

    public VApi(ILogger<VApi> logger, RootNode<VApi> root, IStringLocalizer localizer, IFactory factory)
    {
        _logger = logger;
        _root = root;
        _localizer = localizer;
        _factory = factory;
    }

    public Task Initialize(CancellationToken token)
    {
        var ip = IPAddress.Parse(_root.Settings.Get(Params.Root.RCT_TCP_IP, "0.0.0.0")!);
        _listener = new TcpListener(ip, _root.Settings.Get(Params.Root.RCT_TCP_PORT, 0));
        _listener.Start();
        _logger.LogInformation("Receiver listens on {0}", _listener.LocalEndpoint);
        return Task.CompletedTask;
    }

    public Task Start(CancellationToken token)
    {
        _acceptTask = accept(CancellationTokenSource.CreateLinkedTokenSource(token, _cts.Token).Token);
        return Task.CompletedTask;
    }

    private async Task accept(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            TcpClient client;
            try
            {
                client = await _listener!.AcceptTcpClientAsync(token);
            }
            catch (Exception ex) when (ex is OperationCanceledException or ObjectDisposedException or SocketException)
            {
                return;
            }

            var ip = ((IPEndPoint)client.Client.RemoteEndPoint!).Address.ToString();
            var unit = _root.GetChildren().OfType<PanelItem>()
                .FirstOrDefault(p => p.Settings.Get(Params.Panel.IP, "") == ip);
            if (unit is null)
            {
                _logger.LogInformation("Panel {0} has no unit: download the device to add it", ip);
                _unknownPanels[ip] = true;
                client.Close();
                continue;
            }

            _unknownPanels.TryRemove(ip, out _);
            if (_panels.TryRemove(unit.Uid, out var old))
            {
                await old.StopCommunication();
            }

            var panel = new Panel(_root, unit, _localizer, _factory, client, _logger, _sessionIdGenerator);
            _panels[unit.Uid] = panel;
            _logger.LogInformation("Panel {0} connected", ip);
            _ = panel.StartCommunication(token);
        }
    }

    /// <summary>
    /// The panels that dialed in and the panel units, by address, with the areas and zones of each
    /// connected panel; a panel without its username and password gives no areas.
    /// </summary>
    public async Task<Dictionary<string, Panel.VanderbiltPanel>> ReadConfiguration(CancellationToken token)
    {
        var result = _unknownPanels.Keys.ToDictionary(ip => ip, ip => new Panel.VanderbiltPanel
            { IP = ip, PanelUsername = "", PanelPassword = "" });
        foreach (var panel in _panels.Values)
        {
            var vPanel = new Panel.VanderbiltPanel
            {
                IP = panel.Ip, Use = panel.Use, PanelUsername = panel._panelUsername, PanelPassword = panel._panelPassword
            };
            try
            {
                vPanel.VanderbiltAreas = await panel.ReadConfiguration(token);
            }
            catch (InvalidOperationException ex)
            {
                _logger.LogWarning("Panel {0}: {1}", panel.Ip, ex.Message);
            }

            result[panel.Ip] = vPanel;
        }

        // A panel unit whose panel is not connected now keeps its settings.
        foreach (var unit in _root.GetChildren().OfType<PanelItem>().Where(u => !_panels.ContainsKey(u.Uid)))
        {
            var ip = unit.Settings.Get(Params.Panel.IP, "")!;
            result.TryAdd(ip, new Panel.VanderbiltPanel
            {
                IP = ip, Use = unit.Settings.Get(Params.Panel.USE, 0) == 1,
                PanelUsername = unit.Settings.Get(Params.Panel.USERNAME, "")!, PanelPassword = unit.Settings.Get(Params.Panel.PASSWORD, "")!
            });
        }

        return result;
    }

    public Task<IMessage> ZoneAction(ZoneItem zone, IAction action, CancellationToken token) =>
        panelOf(zone).ZoneAction(zone, action, token).AsTask();

    public Task<IMessage> AreaAction(AreaItem area, IAction action, CancellationToken token) =>
        panelOf(area).AreaAction(area, action, token).AsTask();

    public Task<IMessage> PanelAction(PanelItem panel, IAction action, CancellationToken token) =>
        panelOf(panel).PanelAction(action, token).AsTask();

    /// <summary>
    /// A panel's settings are read when its connection is served: its connection is closed, and
    /// the panel dials again under the new settings.
    /// </summary>
    public async Task UpdateControllerSettings(IUnit node)
    {
        if (_panels.TryRemove(node.Uid, out var panel))
        {
            await panel.StopCommunication();
        }
    }

    private Panel panelOf(IUnit unit)
    {
        var panelUnit = _root.GetChildren().OfType<PanelItem>().FirstOrDefault(p => p.GetNode(unit.Uid) is not null);
        if (panelUnit is null || !_panels.TryGetValue(panelUnit.Uid, out var panel))
        {
            throw new InvalidOperationException("Panel is not connected");
        }

        return panel;
    }

    public async ValueTask DisposeAsync()
    {
        _cts.Cancel();
        _listener?.Stop();
        await _acceptTask;
        await Task.WhenAll(_panels.Values.Select(p => p.StopCommunication()));
        _panels.Clear();
        GC.SuppressFinalize(this);
    }

    public void Dispose() => DisposeAsync().AsTask().GetAwaiter().GetResult();
}
