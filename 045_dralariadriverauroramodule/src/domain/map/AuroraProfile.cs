/*
 * Registers two AutoMapper conversions from an Aurora node: one to a settings dictionary and one
 * to an IUnit. The unit conversion itself calls the dictionary conversion.
 */
using AutoMapper;
using dralaria.driver.aurora.module.domain.infrastructure;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.aurora.module.domain.map
{
    public class AuroraProfile : Profile
    {
        public AuroraProfile()
        {
            CreateMap<IAuroraNode, IDictionary<string, object>>()
                .ConvertUsing<NodeParmsConverter>();

            CreateMap<IAuroraNode, IUnit>()
                .ConvertUsing<NodeUnitConverter>();
        }
    }
}
