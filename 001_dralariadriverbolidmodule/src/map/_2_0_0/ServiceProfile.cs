/*
 * Registers two-way AutoMapper maps between each model of the v2_0_0_3088 API namespace and the
 * same-named type in the shared models namespace, so code past this point does not depend on the
 * service version. Every pair uses ReverseMap, and members are matched only by AutoMapper's naming
 * conventions.
 */
using AutoMapper;
using v2 = dralaria.driver.bolid.module.api.v2_0_0_3088;
using v3 = dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.map._2_0_0;

public class ServiceProfile : Profile
{
    public ServiceProfile()
    {
        CreateMap<v2.TServiceError, v3.TServiceError>().ReverseMap();
        CreateMap<v2.TServiceInfo, v3.TServiceInfo>().ReverseMap();
        CreateMap<v2.TItem, v3.TItem>().ReverseMap();
        CreateMap<v2.TTimeWindow, v3.TTimeWindow>().ReverseMap();
        CreateMap<v2.TTimeInterval, v3.TTimeInterval>().ReverseMap();
        CreateMap<v2.TAccessZone, v3.TAccessZone>().ReverseMap();
        CreateMap<v2.TEntryPoint, v3.TEntryPoint>().ReverseMap();
        CreateMap<v2.TComputer, v3.TComputer>().ReverseMap();
        CreateMap<v2.TSection, v3.TSection>().ReverseMap();
        CreateMap<v2.TSectionsGroup, v3.TSectionsGroup>().ReverseMap();
        CreateMap<v2.TComPort, v3.TComPort>().ReverseMap();
        CreateMap<v2.TDevice, v3.TDevice>().ReverseMap();
        CreateMap<v2.TDeviceItem, v3.TDeviceItem>().ReverseMap();
        CreateMap<v2.TEventType, v3.TEventType>().ReverseMap();
        CreateMap<v2.TPersonData, v3.TPersonData>().ReverseMap();
        CreateMap<v2.TEvent, v3.TEvent>().ReverseMap();
        CreateMap<v2.TEventAccessFlags, v3.TEventAccessFlags>().ReverseMap();
        // The shared TAccessLevel and TPersonData reached through these maps are what
        // DataConverter later turns into domain Level and Person objects.
        CreateMap<v2.TAccessLevel, v3.TAccessLevel>().ReverseMap();
        CreateMap<v2.TAccessLevelItem, v3.TAccessLevelItem>().ReverseMap();
        CreateMap<v2.TKeyData, v3.TKeyData>().ReverseMap();
        CreateMap<v2.TReaderItem, v3.TReaderItem>().ReverseMap();
    }
}
