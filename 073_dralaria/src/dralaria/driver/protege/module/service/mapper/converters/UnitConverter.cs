/*
 * Converts a device record into a unit. It asks the id generator for an id under the parent unit
 * passed through the mapping context. It then has the factory registered for this driver's
 * assembly build the unit, with the device id and a numeric type code packed into its settings.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using AutoMapper;
using dralaria.driver.protege.module.api;
using dralaria.primitives.extension;

namespace dralaria.driver.protege.module.service.mapper.converters
{
    public class UnitConverter : ITypeConverter<DeviceUnit, IUnit>
    {
        private readonly IUnitFactory _factory;
        private readonly IUidGenerator<IUnit> _generator;
        public UnitConverter(IEnumerable<IUnitFactory> factories, IUidGenerator<IUnit> generator)
        {
            // The constructor throws when no injected factory carries this assembly name.
            var factory = factories.FirstOrDefault(x => x.AsmName == "dralaria.driver.protege");
            _factory = factory ?? throw new ArgumentException("Factory cannot be null");
            _generator = generator;
        }
        public IUnit Convert(DeviceUnit source, IUnit destination, ResolutionContext context)
        {
            // Callers must put the parent unit under the "parent" key of the mapping items;
            // without it, mapping throws.
            var parent = context.Items["parent"] as IUnit ?? throw new Exception("Root unit not found in context.");

            var unitType = source.UnitType.ToString();

            //type device mapping into id for property panel
            if(string.IsNullOrEmpty(unitType))
            {
                return null!;
            }
            var id = _generator.CreateId(parent.Uid, unitType, parent);
            // Numeric code for the property panel: for example, PROTEGE_AREA gives 2, and any type
            // not listed, such as a controller, gives 0.
            int mapping = source.UnitType switch
            {
                DeviceTypeTable.PROTEGE_DOOR=>1,
                DeviceTypeTable.PROTEGE_AREA => 2,
                DeviceTypeTable.PROTEGE_OUTPUT => 3,
                DeviceTypeTable.PROTEGE_INPUT => 4,
                DeviceTypeTable.PROTEGE_TROUBLE_INPUT => 5,
                _ => 0
            };
            IDictionary<string, object> setting = new Dictionary<string, object>
            {
                { "id_device", source.Device.ID }
                ,{ "type_device", mapping }
            };
            return _factory.CreateUnit(id, unitType!, source.Device.Name1, setting.CreateSettings<object>());
        }
    }
}
