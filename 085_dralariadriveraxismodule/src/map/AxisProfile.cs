/*
 * Registers the Axis mappings with AutoMapper, and each mapping is handled by its own type
 * converter.
 */
using AutoMapper;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessControllerServiceData;
using dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData;
using dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.axis.module.map
{
    public class AxisProfile : Profile
    {
        public AxisProfile()
        {


            // Mapping an AccessController produces the whole tree of controller, doors, access
            // points and id points. The converters that take constructor parameters must be
            // created through the mapper's configured service constructor.
            CreateMap<AccessController, IUnit>().ConvertUsing<AccessControllerConverter>();
            CreateMap<AccessPoint, IUnit>().ConvertUsing<AccessPointConverter>();
            CreateMap<GetDoorStateResponse,DriverDoorState>().ConvertUsing<DriverDoorStateConverter>();
        }
    }
   
}
