/*
 * Registers an AutoMapper map from each of the five Forteza device models to IUnit, each handled
 * by its own converter; since those converters take constructor dependencies, the mapper must be
 * configured to build them through the service container.
 */
using AutoMapper;
using dralaria.driver.forteza.module.api.devices;
using dralaria.driver.forteza.module.api.devices.liana;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.forteza.module.mapper;

public class FortezaProfile: Profile
{
    public FortezaProfile()
    {
        CreateMap<SingleDevice, IUnit>().ConvertUsing<SingleDeviceConverter>();
        CreateMap<SensorDevice, IUnit>().ConvertUsing<SensorDeviceConverter>();
        CreateMap<LianaDevice, IUnit>().ConvertUsing<LianaDeviceConverter>();
        CreateMap<DoubleDevice, IUnit>().ConvertUsing<DoubleDeviceConverter>();
        CreateMap<LedDevice, IUnit>().ConvertUsing<LedDeviceConverter>();
    }
}
