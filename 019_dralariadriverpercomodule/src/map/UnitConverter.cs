/*
 * AutoMapper converter from an internal device to an IUnit. It keeps the injected IFactory for the
 * conversion to use.
 */
using dralaria.driver.perco.module.interfaces;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using AutoMapper;

namespace dralaria.driver.perco.module.map
{
    public partial class UnitConverter : ITypeConverter<IInternalDevice, IUnit>
    {
        private readonly IFactory _factory;

        public UnitConverter(IFactory factory)
        {
            _factory = factory;
        }
    }
}
