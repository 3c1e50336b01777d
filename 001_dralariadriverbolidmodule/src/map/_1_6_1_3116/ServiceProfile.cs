/*
 * Registers two-way AutoMapper maps between each model of the v1_6_1_3116 API namespace and the
 * same-named type in the shared models namespace, so the rest of the module works with one model
 * set. ReverseMap adds the opposite direction for every pair. Members are matched by AutoMapper's
 * name conventions, with no member configuration here.
 */
using AutoMapper;
using v1 = dralaria.driver.bolid.module.api.v1_6_1_3116;
using v3 = dralaria.driver.bolid.module.api.models;

namespace dralaria.driver.bolid.module.map._1_6_1_3116;

public class ServiceProfile : Profile
{
    public ServiceProfile()
    {
        CreateMap<v1.TServiceError, v3.TServiceError>().ReverseMap();
        CreateMap<v1.TServiceInfo, v3.TServiceInfo>().ReverseMap();
        CreateMap<v1.TItem, v3.TItem>().ReverseMap();
        CreateMap<v1.TTimeWindow, v3.TTimeWindow>().ReverseMap();
        CreateMap<v1.TTimeInterval, v3.TTimeInterval>().ReverseMap();
        CreateMap<v1.TAccessZone, v3.TAccessZone>().ReverseMap();
        CreateMap<v1.TEntryPoint, v3.TEntryPoint>().ReverseMap();
        CreateMap<v1.TComputer, v3.TComputer>().ReverseMap();
        CreateMap<v1.TSection, v3.TSection>().ReverseMap();
        CreateMap<v1.TSectionsGroup, v3.TSectionsGroup>().ReverseMap();
        CreateMap<v1.TComPort, v3.TComPort>().ReverseMap();
        CreateMap<v1.TDevice, v3.TDevice>().ReverseMap();
        CreateMap<v1.TDeviceItem, v3.TDeviceItem>().ReverseMap();
        CreateMap<v1.TEventType, v3.TEventType>().ReverseMap();
        // The shared TPersonData and TAccessLevel are the source types of the domain conversions
        // in BolidProfile, so these maps feed DataConverter.
        CreateMap<v1.TPersonData, v3.TPersonData>().ReverseMap();
        CreateMap<v1.TEvent, v3.TEvent>().ReverseMap();
        CreateMap<v1.TEventAccessFlags, v3.TEventAccessFlags>().ReverseMap();
        CreateMap<v1.TAccessLevel, v3.TAccessLevel>().ReverseMap();
        CreateMap<v1.TAccessLevelItem, v3.TAccessLevelItem>().ReverseMap();
        CreateMap<v1.TKeyData, v3.TKeyData>().ReverseMap();
        CreateMap<v1.TReaderItem, v3.TReaderItem>().ReverseMap();
    }
}
