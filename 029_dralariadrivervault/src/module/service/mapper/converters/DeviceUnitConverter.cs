/*
 * Turns a DeviceDto into a unit whose internal type comes from the caller through the mapping
 * context. Both "parent" and "internalType" must be set in the map options. The settings carry the
 * device id and, under "parent_controller_id", the DeviceId that links the device to its
 * controller.
 */
using dralaria.driver.vault.module.consts;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.@extension;

namespace dralaria.driver.vault.module.service.mapper.converters;

public class DeviceUnitConverter : ITypeConverter<DeviceDto, IUnit>
{
    private readonly IUnitFactory _factory;
    private readonly IUidGenerator<IUnit> _generator;

    public DeviceUnitConverter(IEnumerable<IUnitFactory> factories, IUidGenerator<IUnit> generator)
    {
        // Picks the factory the same way as ControllerUnitConverter, so both converters build
        // units through the same factory.
        var factory = factories.FirstOrDefault(x => x.AsmName == "dralaria.driver.vault");

        if (factory == null) throw new ArgumentException("Factory cannot be null");
        _factory = factory;
        _generator = generator;
    }

    public IUnit? Convert(DeviceDto source, IUnit destination, ResolutionContext context)
    {
        if (source == null) return null;
        var root = context.Items["parent"] as IUnit ?? throw new Exception("Root unit not found in context.");
        // A non-string value becomes null here and is rejected with a missing one. For example,
        // "VAULT_INPUT" leads the factory to an INPUT unit, while an unknown string becomes an
        // Other unit.
        var internalType = context.Items["internalType"] as string;

        if (string.IsNullOrEmpty(internalType))
        {
            throw new InvalidOperationException("InternalType was not provided in the mapping context for a DeviceDto.");
        }

        var uid = _generator.CreateId(root.Uid, internalType, root);
        IDictionary<string, object> data = new Dictionary<string, object>
        {
            { "id_device", source.Id },
            { "parent_controller_id", source.DeviceId }
        };

        var settings = data.CreateSettings();
        return _factory.CreateUnit(uid, internalType, source.Name, settings);
    }
}
