/*
 * Turns a ControllerDto into a unit of the fixed internal type VAULT_DEVICE. It reads the parent
 * unit from the mapping context, asks the uid generator for an id under the parent's uid, and
 * stores the source id in settings under "id_device". The vault factory then builds the unit.
 */
using dralaria.driver.vault.module.consts;
using dralaria.primitives.poco.interfaces;
using AutoMapper;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.@extension;

namespace dralaria.driver.vault.module.service.mapper.converters;

public class ControllerUnitConverter : ITypeConverter<ControllerDto, IUnit>
{
    private readonly IUnitFactory _factory;
    private readonly IUidGenerator<IUnit> _generator;

    public ControllerUnitConverter(IEnumerable<IUnitFactory> factories, IUidGenerator<IUnit> generator)
    {
        // Takes the first registered factory whose AsmName is "dralaria.driver.vault";
        // construction fails if there is none.
        var factory = factories.FirstOrDefault(x => x.AsmName == "dralaria.driver.vault");

        if (factory == null) throw new ArgumentException("Factory cannot be null");
        _factory = factory;
        _generator = generator;
    }

    public IUnit? Convert(ControllerDto source, IUnit destination, ResolutionContext context)
    {
        if (source == null) return null;
        // Indexing Items throws when no "parent" entry was passed in the map options. A value that
        // is not an IUnit becomes null through the cast and hits the explicit exception.
        var root = context.Items["parent"] as IUnit ?? throw new Exception("Root unit not found in context.");
        const string internalType = "VAULT_DEVICE";

        var uid = _generator.CreateId(root.Uid, internalType, root);
        IDictionary<string, object> data = new Dictionary<string, object>
        {
            { "id_device", source.Id }
        };

        var settings = data.CreateSettings();
        return _factory.CreateUnit(uid, internalType, source.Name, settings);
    }
}
