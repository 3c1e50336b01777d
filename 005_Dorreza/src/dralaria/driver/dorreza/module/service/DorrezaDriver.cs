/*
 * Device adapter for this driver. It reports the shared identity constants, hands its logger to
 * the static Logging helper, builds device nodes for a loaded root, and puts a default state on
 * the root after initialization.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Dorreza.run.TreeObjects;
using SharpUtils;
using Dorreza.run.Properties;
#pragma warning disable CS8603 
namespace dralaria.driver.dorreza.module.service;
using dralaria.driver.adapter.attributes;
using dralaria.driver.dorreza.module.consts;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.primitives.poco.interfaces;
 
[AdapterResources(typeof(Resources))]
public class DorrezaDriver : DeviceAdapter
{
    public DorrezaDriver(IAdapterServices<DorrezaDriver> services) : base(services)
    {
        // Logging keeps only the first logger, so later driver instances do not replace it.
        CSharpRunUtils.Logging.Init(Logger);
    }

    public override string AsmName => DriverConstants.ASMNAME;

    public override string Brand => DriverConstants.BRAND;

    public override string Model => DriverConstants.MODEL;

    public override string ServiceOwner => DriverConstants.SERVICEOWNER;

    public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default)
    {
        var container = Devices.Values.FirstOrDefault(x => x.Equals(uid));
        // When a container matches uid and its root is a Root, count_device new devices are
        // created and applied one by one; otherwise the default tuple, with both items null, is
        // returned.
        if (container?.Root is Root device)
        {
            var children = device.CreateDevice(device.DrarerexParams.GetParamAsInt32("count_device"), Localizer["object_dorreza_device_krp"]);
            foreach (var child in children)
            {
                await ChangeTree(child, container, token);
            }
            return (device.Settings, device.GetChildren());
        }
        return default;
    }

    protected override ValueTask PostInitialize(TreeBase treeBase, CancellationToken token)
    {
        if (treeBase is Root root) root.SetDefaultState(root);
        return ValueTask.CompletedTask;
    }
}
