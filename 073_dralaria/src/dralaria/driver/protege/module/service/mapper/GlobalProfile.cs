/*
 * Registers an AutoMapper profile that hands the whole DeviceUnit to IUnit conversion to
 * UnitConverter.
 */
using dralaria.driver.protege.module.api;
using dralaria.driver.protege.module.service.mapper.converters;
using dralaria.primitives.poco.interfaces;
using AutoMapper;

namespace dralaria.driver.protege.module.service.mapper
{
    public class GlobalProfile : Profile
    {
        public GlobalProfile()
        {
            CreateMap<DeviceUnit, IUnit>().ConvertUsing<UnitConverter>();
        }
    }
}
