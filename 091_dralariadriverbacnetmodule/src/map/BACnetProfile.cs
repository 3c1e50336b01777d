/*
 * Registers an AutoMapper profile whose only map turns a BACnetPropDevice into an IUnit through
 * BACnetClientConverter.
 */
using AutoMapper;
using dralaria.driver.axis.module.map;
using dralaria.driver.bacnet.module.devices;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bacnet.module.map
{
    public class BACnetProfile : Profile
    {
        public BACnetProfile()
        {
            CreateMap<BACnetPropDevice, IUnit>().ConvertUsing<BACnetClientConverter>();
        }
    }
}
