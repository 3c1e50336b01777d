/*
 * Represents one monitored device in the tree. After the root's inits pass, it opens a
 * MessageChannel to the configured IP and port, reports link and state changes, and turns mode
 * commands into channel commands. Each Restart cancels the current run through _cts and chains the
 * next run onto _task, so runs follow one another. _lastState keeps unchanged states from being
 * sent again.
 */
using Dorreza.run.Transport;
using SharpUtils;
using Dorreza.run.Properties;
#pragma warning disable CS8602, CS8604
namespace Dorreza.run.TreeObjects;

using DRAREREX.Misc;
using Dorreza.run.Protocol;
using System.Net;

internal class Device : TreeBase
{
    #region fields & properties
    internal MessageChannel? _channel;
    private CancellationTokenSource _cts;
    private Task _task;
    private Indicator? _lastIndicator;
    private List<AnalogParam>? _lastAnalogParams;
    private String? _lastState;
    #endregion
    public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Sensor;
    internal Root Root => GetParent<Root>();
    #region CTORINIT
    public Device(Msg prms) : base(prms)
    {
        _task = Task.FromResult(0);
        _cts = new CancellationTokenSource();
    }

    protected override void onInit(Msg message)
    {
        base.onInit(message);
        // Reports disconnected until a link is made, and records it so processMessage sends the
        // first state that differs.
        SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, new[] { Consts.EVT_DISCONNECTED }));
        _lastState = Consts.EVT_DISCONNECTED;
        Restart();
    }

    protected override void onSetParams(Msg oldParams)
    {
        base.onSetParams(oldParams);
        Restart();
    }
    #endregion

    protected override void onMessage(Msg message)
    {
        // The command runs without being awaited; doCommandAsync catches its own errors and
        // reports them as a system message.
        if (Consts.SET_MODE_COMMANDS.Contains(message.Action) && message.ContainsParam(Consts.ACT_PRM_MODE))
            doCommandAsync(message);
    }

    private async Task doCommandAsync(Msg message)
    {
        try
        {
            // With no channel, the catch below reports the not-sent message with the no-connection
            // text.
            var channel = _channel ?? throw new Exception(Resources.ErrorNoConnection);
            // The mode parameter must be "KIND_MODE", e.g. "SOUND_2" gives kind SOUND and mode 2;
            // anything else is rejected.
            var params_ = message.GetParam(Consts.ACT_PRM_MODE).Split('_');
            if (params_.Length != 2 || !int.TryParse(params_[1], out int mode)) {
                SendMessage(Consts.EVT_SYSTEM_MESSAGE, string.Format(Resources.MsgCmdNotSentFmt, Resources.NoParametersError));
                return;
            }
            switch (params_[0]) {
                // The number is cast to the enum by declaration order, e.g. SOUND_4 becomes
                // SoundMode.Disabled.
                case Consts.SET_TEST_K: await channel.CommandAsync(Command.Create((TestKMode)mode)); break;
                case Consts.SET_SOUND: await channel.CommandAsync(Command.Create((SoundMode)mode)); break;
                case Consts.SET_BLINK: await channel.CommandAsync(Command.Create((BlinkMode)mode)); break;
                default: return;
            }
            SendMessage(Consts.EVT_SYSTEM_MESSAGE, Resources.MsgCmdSent);
        }
        catch (Exception ex) { SendMessage(Consts.EVT_SYSTEM_MESSAGE, string.Format(Resources.MsgCmdNotSentFmt, ex.Message)); }
    }

    #region onDelete
    protected override void onDelete()
    {
        Release();
        base.onDelete();
    }

    public override void Release()
    {
        _cts.Cancel();
        // WhenAny completes when the run ends, faulted or not, so the wait does not rethrow the
        // run's exception.
        Task.WhenAny(_task).Wait();
    }
    #endregion
    internal void Restart()
    {
        // Before inits pass nothing starts; Root restarts every device when ACT_INITS_PASSED
        // arrives.
        if (!Root.InitsPassed) return;
        _cts.Cancel();
        // The local token stays bound to this run even after a later Restart replaces _cts.
        var cts = _cts = new CancellationTokenSource();
        var parms = DrarerexParams;
        // The new run starts only after the previous task ends, and Unwrap makes _task stand for
        // the inner runAsync.
        _task = _task.ContinueWith(_ => runAsync(parms, cts.Token)).Unwrap();
    }

    private async Task runAsync(Msg parms, CancellationToken token)
    {
var ip = parms.GetParam(Consts.PRM_IP_ADDRESS);
var port = parms.GetParamAsInt32(Consts.PRM_IP_PORT);
var timeout = TimeSpan.FromSeconds(parms.GetParamAsInt32(Consts.PRM_TIMEOUT));
if (!IPAddress.TryParse(ip, out var ipAddress)
    || new[] {null, IPAddress.None, IPAddress.Any, IPAddress.Loopback}.Contains(ipAddress))
{
    linkChanged(false, Resources.IncorrectDeviceIp);
    return;
}
if (port is < IPEndPoint.MinPort or > IPEndPoint.MaxPort)
{
    linkChanged(false, Resources.IncorrectDevicePort);
    return;
}
_channel = new MessageChannel(Root.ServerId, new IPEndPoint(ipAddress, port), timeout);
_channel.OnDeviceMessage += (_, e) => processMessage(new(e.Message));
_channel.OnLinkChanged += (_, e) => linkChanged(e.IsLink, e.Message);
await _channel.WorkAsync(token);
    }

    /// <summary>
    /// Both connecting and disconnecting clear the cache, so the next non-null state is sent even
    /// if it matches the previous one.
    /// </summary>
    private void linkChanged(bool isLink, string message)
    {
        SendMessage(isLink ? Consts.EVT_CONNECTED : Consts.EVT_DISCONNECTED, message);
        if (!isLink) SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, new[] { Consts.EVT_DISCONNECTED }));
        _lastAnalogParams = null;
        _lastState = null;
    }


    private void processMessage(MessageWrapper wrapper)
    {
        var message = wrapper.State;
        // E.g. states Ready, Ready, Alarm give two sends: Ready once, then Alarm.
        if (_lastState != message)
        {
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, new[] { message }));
            _lastState = message;
            SendMessage(wrapper.State, new Dictionary<string, object>()
            {
                {AP.Params0, wrapper },
                {AP.PSigma, wrapper.Value},
                {AP.PIsotope, wrapper.Isotope},
                {AP.SigmaMax, wrapper.MaxValue }
            });
        }
    }
}
