/*
 * Routes MediatR requests about device containers to the core API. These cover creating a
 * container for a service and id, refreshing states against a tree root, creating a unit, and
 * applying an incoming message to a container. The message path checks its three inputs, then
 * gates the action on the download configuration for the root unit's assembly, then creates,
 * deletes or updates a tree node. Failures it detects itself are returned as Exception values, not
 * thrown, and a null result means nothing was rejected.
 */
using System.Threading.Channels;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.driver.adapter.requests;
using dralaria.primitives.dto.option;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using DRAREREX.Misc;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.adapter.handlers;

public class HandlerCore : 
        IRequestHandler<RequestGeneric<(IMetaProvider metaProvider, Msg input, SharpUtils.TreeBase rootNode), IStates> , IStates>,
        IRequestHandler<RequestGeneric<(string service, string fullId, string eventCode, ISettings settings), (DeviceContainer instance, Msg msg)> , (DeviceContainer instance, Msg msg)>,
        IRequestHandler<RequestGeneric<(DeviceContainer dc, IUnit other, ChannelWriter<Msg?> channel), object>, object>,
        IRequestHandler<RequestGeneric<(DeviceContainer dc, Msg msg, ChannelWriter<Msg?> ch), Exception>, Exception>
{
    /// <summary>
    /// The root configuration. Its Overrides list gives per-assembly values that getUnitConfig
    /// prefers over the root ones.
    /// </summary>
    private readonly IOptions<BaseDownloadConfiguration> _downloadConfiguration;
    private readonly ICoreApi               _core;
    private readonly ILogger                _logger;

    public HandlerCore(ICoreApi core, IOptions<BaseDownloadConfiguration> download, ILogger<HandlerCore> logger)
    {
        _core = core;
        _downloadConfiguration = download;
        _logger = logger;
    }

    public async Task<(DeviceContainer instance, Msg msg)> Handle(
        RequestGeneric<(string service, string fullId, string eventCode, ISettings settings), (DeviceContainer instance, Msg msg)> request, 
        CancellationToken cancellationToken)
    {
        return await _core.CreateNewContainer
                          (
                              request.Poco.service, 
                              request.Poco.fullId, 
                              request.Poco.eventCode,
                              request.Poco.settings, 
                              cancellationToken
                          );
    }

    /// <summary>
    /// The tuple order differs from the call: UpdateStates takes rootNode before input.
    /// </summary>
    public async Task<IStates> Handle(RequestGeneric<(IMetaProvider metaProvider, Msg input, SharpUtils.TreeBase rootNode), IStates> request, CancellationToken cancellationToken)
    {
        return await _core.UpdateStates
                           (
                               request.Poco.metaProvider, 
                               request.Poco.rootNode, 
                               request.Poco.input, 
                               cancellationToken
                           );
    }

    public async Task<object> Handle(RequestGeneric<(DeviceContainer dc, IUnit other, ChannelWriter<Msg?> channel), object> request, CancellationToken cancellationToken)
    {
        return await _core.CreateUnit(request.Poco.dc, request.Poco.other, request.Poco.channel, cancellationToken);
    }
    
    /// <summary>
    /// The declared result type Exception doubles as the error channel, so callers must inspect the
    /// returned value instead of catching.
    /// </summary>
    public async Task<Exception?> Handle(RequestGeneric<(DeviceContainer dc, Msg msg, ChannelWriter<Msg?> ch), Exception> request, CancellationToken cancellationToken)
    {
        (DeviceContainer dc, DRAREREX.Misc.Msg msg, ChannelWriter<DRAREREX.Misc.Msg> ch) = request.Poco;
        // Inputs are checked in the order dc, msg, ch, so only the first null one is reported. The
        // ArgumentException message is the parameter name.
        if (dc == null)
            return new ArgumentException(nameof(dc));

        if (msg == null)
            return new ArgumentException(nameof(msg));

        if (ch == null)
            return new ArgumentException(nameof(ch));

        // Object-changing actions are enabled per unit assembly. For example, CREATE_OBJECT reads
        // AddObjects from the override whose Assembly matches dc.Root's assembly, or from the root
        // config if none matches. Both state actions always pass.
        bool enable =  msg.Action switch
        {
            "CREATE_OBJECT" => getUnitConfig(dc.Root).AddObjects,
            "DELETE_OBJECT" => getUnitConfig(dc.Root).DeleteObjects,
            "UPDATE_OBJECT" => getUnitConfig(dc.Root).UpdateSettings,
            "SET_STATE"     => true,
            "SET_STATES"    => true,
            _ => false
        };

        // Any action not listed above, such as SET_PARAMS, also ends here because the switch maps
        // it to false.
        if (!enable)
            return new Exception("Function is disabled");

        // SET_STATE and SET_STATES pass the gate but have no case below, so they return null with
        // no change made here.
        switch (msg.Action)
        {
            case "CREATE_OBJECT":
                await create(dc, msg, ch, cancellationToken);
                break;
            case "DELETE_OBJECT":
                // The target is the node whose CoreId and CoreType equal the message's objid and
                // objtype params. If no node matches, the delete is skipped without an error.
                var node = dc.Root.GetNode(x => x is SharpUtils.TreeBase treeBase 
                                             && treeBase.CoreId == msg.GetParam("objid") 
                                             && treeBase.CoreType == msg.GetParam("objtype"));

                if (node is null)
                    break;

                // Deletion is by the found node's Uid, not by the objid from the message.
                await delete(dc, node.Uid, cancellationToken);
                break;
            case "UPDATE_OBJECT":
                if (dc.Root.GetNode(x =>x is SharpUtils.TreeBase treeBase
                                      && treeBase.CoreId == msg.GetParam("objid")
                                      && treeBase.CoreType == msg.GetParam("objtype")) 
                        is SharpUtils.TreeBase tb)
                {
                    // Parameters on the node that the message lacks are copied into the message,
                    // and the message then becomes the node's parameter set. Example: node
                    // {a=1,b=2} and message {b=3} give {a=1,b=3}.
                    var existingParams = tb.DrarerexParams;
                    foreach (var s in existingParams)
                        if (!msg.ContainsParam(s.Key))
                        msg.SetParam(s.Key, existingParams.Get(s.Key));

                    tb.DrarerexParams = msg;
                }
                break;
        }
        return null;
    }

    private Task create(DeviceContainer dc, DRAREREX.Misc.Msg msg, ChannelWriter<Msg?> ch, CancellationToken token)
    {
        return _core.CreateUnit(dc, msg, ch, token);
    }

    private Task delete(DeviceContainer dc, string uid, CancellationToken token)
    {
        return _core.DeleteUnit(dc, uid, token);
    }

    /// <summary>
    /// Matches overrides against the simple assembly name of the unit's runtime type and falls back
    /// to the root configuration when none matches.
    /// </summary>
    private DownloadConfiguration getUnitConfig(IUnit unit)
    {
        var asmName = unit.GetType().Assembly.GetName().Name;
        var r = _downloadConfiguration.Value.Overrides.FirstOrDefault(x => x.Assembly == asmName);
        if (r == null)
            r = _downloadConfiguration.Value;

        return r;
    }
}
