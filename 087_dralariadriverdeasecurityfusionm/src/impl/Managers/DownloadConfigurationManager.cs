/*
 * Builds the configuration tree offered for download: one root node holding a controller node for
 * every number from 1 to ControllersToCreate, each with its inputs and lines as children.
 * Configured controllers are matched by device number. Numbers with no configured controller get a
 * node built from a new Controller, with no children. Line children are read live from the map
 * library, so they appear only for controllers whose server state can be read.
 */
using dralaria.driver.dea_security_fusion.module.consts;
using dralaria.driver.dea_security_fusion.module.impl.DeaMap;
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Managers.Interfaces;

namespace dralaria.driver.dea_security_fusion.module.impl.Managers;

/// <summary>
/// The root holds controllers_to_create controllers; a controller its input_to_create inputs and,
/// once the library links it, a line for each zone the controller reports, named as it names it.
/// </summary>
public class DownloadConfigurationManager(IDeaMapHandler deaMap) : IDownloadConfigurationManager
{
    public List<ConfigurationTreeNode> GetTreeConfiguration(FusionRoot oldRoot)
    {
        var controllers = new List<ConfigurationTreeNode>();
        // Numbers start at 1. With ControllersToCreate 3, nodes 1, 2 and 3 are made whether or not
        // controllers with those numbers exist.
        for (var number = 1; number <= oldRoot.ControllersToCreate; number++)
        {
            var controller = oldRoot.Controllers.FirstOrDefault(x => x.DeviceNumber == number);
            var children = new List<ConfigurationTreeNode>();
            // Inputs are numbered from 0, so InputToCreate 4 gives inputs 0 to 3. With no matching
            // controller the bound is 0 and the body never runs, which is why controller is
            // non-null inside it.
            for (var input = 0; input < (controller?.InputToCreate ?? 0); input++)
            {
                children.Add(new ConfigurationTreeNode(ObjectsConsts.INPUT, $"{input}", input,
                    new Input(controller!) { DeviceNumber = input }.GetSettings()));
            }
            var state = new TDeaMapServerState();
            if (controller != null && deaMap.GetServerState((ushort)number, ref state) == DeaMapConsts.DEA_MAP_OPOK)
            {
                for (ushort zoneId = 1; zoneId <= state.Zone; zoneId++)
                {
                    var zone = new TDeaMapZoneStatus();
                    // A zone whose status can't be read is named by its number, for example "5".
                    var name = deaMap.GetZoneStatus((ushort)number, zoneId, ref zone) == DeaMapConsts.DEA_MAP_OPOK ? zone.Name : $"{zoneId}";
                    children.Add(new ConfigurationTreeNode(ObjectsConsts.LINE, name, zoneId,
                        new Line(controller) { DeviceNumber = zoneId }.GetSettings()));
                }
            }
            // A missing controller is named by its number, and its settings come from a fresh
            // Controller carrying that number.
            controllers.Add(new ConfigurationTreeNode(ObjectsConsts.CONTROLLER, controller?.Name ?? $"{number}", number,
                (controller ?? new Controller(oldRoot) { DeviceNumber = number }).GetSettings(), children));
        }
        return [new ConfigurationTreeNode(ObjectsConsts.ROOT, oldRoot.AxxonOneName, oldRoot.DeviceNumber, null, controllers)];
    }
}
