/*
 * Builds the unit tree of SATEL ETHMA modules under a root node. It builds units either from known
 * module models, with their input, output, one-wire and AC-input children, or as bare module units
 * for connected TCP clients that match no known module. Each unit comes from two mediator
 * requests: one returns a uid for the parent and type, and the next constructs the unit from
 * owner, type, uid, name and settings. Settings dictionaries come from SettingsMapper. Module
 * units are attached to the root and also appended to the caller's results list as (root uid,
 * unit) pairs, while child units are only attached to their module.
 */
using dralaria.driver.satel_ethma.module.impl.ExtensionMethods;
using dralaria.driver.satel_ethma.module.impl.Mapper;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.driver.satel_ethma.module.impl.Services;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.services.impl.mediator;
using dralaria.primitives.poco.interfaces;
using MediatR;
using System.Net;
using System.Net.Sockets;

namespace dralaria.driver.satel_ethma.module.impl.Helpers;

internal class DownloadConfigurationHelper
{
    #region Varaibles
    private readonly SettingsMapper _settingsMapper;
    #endregion

    #region Ctor
    public DownloadConfigurationHelper(SettingsMapper settingsMapper)
    {
        _settingsMapper = settingsMapper;
    }
    #endregion

    #region Private helpers
    /// <summary>
    /// The uid request must come first because its answer is passed into the construction request.
    /// Which handlers answer these two GenericRequest shapes depends on how the mediator is
    /// registered.
    /// </summary>
    private async ValueTask<IUnit> ConstructUnit(string parentUid,
            string internalType,
            string name,
            IDictionary<string, object> settings,
            IUnit rootNode,
            IMediator mediator,
            string serviceOwner)
    {
        string uid = await mediator.Send(new GenericRequest<IUnit, string, string, string>()
        {
            item1 = rootNode,
            item2 = parentUid,
            item3 = internalType
        });
        return await mediator.Send(new GenericRequest<string, string, string, string, IDictionary<string, object>, IUnit>()
        {
            item1 = serviceOwner,
            item2 = internalType,
            item3 = uid,
            item4 = name,
            item5 = settings
        });
    }

    /// <summary>
    /// Matches by comparing the text form of the client's remote IP with the text form of each
    /// module's EthmaIPAddress. It returns the first match, or null when none matches.
    /// </summary>
    private EthmaModel GetModuleByClient(List<EthmaModel> modules, TcpClient client)
    {
        var remoteEndPoint = client.Client.RemoteEndPoint as IPEndPoint;
        string remoteIp = remoteEndPoint.Address.ToString();
        return modules.FirstOrDefault(x => x.EthmaIPAddress.ToString() == remoteIp);
    }

    /// <summary>
    /// Creates ioCount children with ids "1" to ioCount, so ioCount 3 gives "1", "2" and "3"; a
    /// count of zero or less creates none. Each id selects the model entry with that IdControl.
    /// Each construction is waited on synchronously through Result, so children are built and added
    /// in id order. Uids are requested with the module unit, not the root, as the node passed in.
    /// </summary>
    private void CreateChildUnit(string childType, RootNode<SatelEthmaApi> root, IUnit modelUnit, EthmaModel model, IMediator mediator, int ioCount)
    {
        for (int i = 1; i <= ioCount; i++)
        {
            // When the model has no IO entry with this id, the mapper returns an empty dictionary
            // and the child is still created with it.
            var settings = _settingsMapper.MapToSettings(model, childType, i.ToString());
            var childUnit = ConstructUnit(modelUnit.Uid, childType, childType.ConvertToTitleCase(), settings, modelUnit, mediator, root.InternalType);
            modelUnit.AddChild(childUnit.Result);
        }
    }

    #endregion

    #region Methods
    /// <summary>
    /// The module unit is attached to the root before its children are built, because the children
    /// take its Uid as their parent uid. For the module type, MapToSettings ignores the id
    /// argument, so EthmaId does not affect the module's settings.
    /// </summary>
    public async Task RecreateExisingModules(RootNode<SatelEthmaApi> root,
        IMediator mediator,
        List<(string, IUnit)> results,
        List<EthmaModel> existingModules)
    {
        foreach (var module in existingModules)
        {
            var settings = _settingsMapper.MapToSettings(module, "SATEL_ETHMA", module.EthmaId);
            var moduleUnit = await ConstructUnit(root.Uid, "SATEL_ETHMA", "SATEL_ETHMA".ConvertToTitleCase(), settings, root, mediator, root.InternalType);
            results.Add((root.Uid, moduleUnit));
            root.AddChild(moduleUnit);
            CreateChildUnit("SATEL_ETHMA_INPUT", root, moduleUnit, module, mediator, module.InputCount);
            CreateChildUnit("SATEL_ETHMA_OUTPUT", root, moduleUnit, module, mediator, module.OutputCount);
            CreateChildUnit("SATEL_ETHMA_ONE_WIRE", root, moduleUnit, module, mediator, module.OnewireCount);
            CreateChildUnit("SATEL_ETHMA_INPUT_AC", root, moduleUnit, module, mediator, module.InputAcCount);
        }
    }

    /// <summary>
    /// The existing-module check uses mainService.Modules rather than any list passed in. A client
    /// whose IP is found there is skipped, and every other client gets a module unit holding only
    /// its connection IP and no children.
    /// </summary>
    public async Task CreateNewClientsModules(RootNode<SatelEthmaApi> root,
        MainService mainService,
        IMediator mediator,
        List<(string, IUnit)> results,
        List<TcpClient> clients)
    {
        foreach (var client in clients)
        {
            if (GetModuleByClient(mainService.Modules, client) != null) continue;

            var remoteEndPoint = client.Client.RemoteEndPoint as IPEndPoint;
            var remoteIp = remoteEndPoint.Address.ToString();

            var settings = _settingsMapper.GetEmptyModulSettings(remoteIp);
            var newUnit = await ConstructUnit(root.Uid, "SATEL_ETHMA", "SATEL_ETHMA".ConvertToTitleCase(), settings, root, mediator, root.InternalType);
            results.Add((root.Uid, newUnit));
            root.AddChild(newUnit);
        }
    }

    #endregion

}
