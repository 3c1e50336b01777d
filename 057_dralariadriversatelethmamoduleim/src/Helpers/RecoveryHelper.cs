using dralaria.driver.satel_ethma.module.impl.Mapper;
using dralaria.driver.satel_ethma.module.impl.Services;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel_ethma.module.impl.Helpers;

/// <summary>
/// Rebuilds the service modules from a persisted node tree by replaying INIT messages.
/// </summary>
internal class RecoveryHelper
{
    /// <summary>
    /// Represents a private field <see cref="_messageMapper"/> used to hold an instance of the <see cref="MessageMapper"/> class.
    /// </summary>
    /// <remarks>
    /// This field is used to hold an instance of the <see cref="MessageMapper"/> class, which is responsible for mapping messages.
    /// </remarks>
    /// <seealso cref="MessageMapper"/>
    private MessageMapper _messageMapper;

    /// <summary>
    /// This class represents a helper for handling recovery operations.
    /// </summary>
    public RecoveryHelper(MessageMapper messageMapper)
    {
        _messageMapper = messageMapper;
    }

    /// <summary>
    /// Recreates the model structure of a root node.
    /// </summary>
    /// <param name="root">The root node.</param>
    /// <param name="mainService">The main service.</param>
    /// <param name="token">The cancellation token.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task RecreateModelStructure(RootNode<SatelEthmaApi> root,
        MainService mainService,
        CancellationToken token)
    {
        // Existing modules are cleared first so that replaying INIT does not duplicate entries.
        mainService.Modules.Clear();
        // Order is root, then each connection, then its children, so that parents are initialised
        // before their children.
        MainServiceHandler.HandleMainServiceAction(_messageMapper.MapToMsg(root.Settings, root.Uid, root.InternalType, "INIT", token), mainService);

        //Recreating Connection Node
        foreach (var connection in root.GetChildren())
        {
            MainServiceHandler.HandleMainServiceAction(_messageMapper.MapToMsg(connection.Settings, connection.Uid, connection.InternalType, "INIT", token), mainService);

            foreach (var ethma in connection.GetChildren())
            {
                MainServiceHandler.HandleMainServiceAction(_messageMapper.MapToMsg(ethma.Settings, ethma.Uid, ethma.InternalType, "INIT", token), mainService);
            }
        }
    }

}
