/*
 * Registers AutoMapper maps from ControllerDto and DeviceDto to IUnit. Each map is handled wholly
 * by a custom converter that reads its parent unit from the mapping context items.
 */
using dralaria.driver.vault.module.consts;
using dralaria.driver.vault.module.service.mapper.converters;
using dralaria.primitives.poco.interfaces;
using AutoMapper;

namespace dralaria.driver.vault.module.service.mapper;

public class GlobalProfile : Profile
{
    public GlobalProfile()
    {
        this.CreateMap<ControllerDto, IUnit>()
            .ConvertUsing<ControllerUnitConverter>();
        this.CreateMap<DeviceDto, IUnit>()
           .ConvertUsing<DeviceUnitConverter>();
    }
}
