/*
 * Defines an AutoMapper profile that maps each listed api.v1_6_1_3088 type to the api.models type
 * of the same name, and back again.
 */
using System.Text.Json;

using AutoMapper;

namespace dralaria.driver.bolid.module.map._1_6_1_3088 {
    /// <summary>
    /// The profile takes effect only once it is added to a MapperConfiguration, for example through
    /// AddProfile or assembly scanning.
    /// </summary>
    public class ServiceProfile: Profile {

        public ServiceProfile() {

            // ReverseMap also registers the opposite direction, so each line gives two maps.
            // Members are matched by name under AutoMapper's conventions, and unmatched
            // destination members are left at their defaults unless configuration validation is
            // run.
            this.CreateMap<api.v1_6_1_3088.TServiceError, api.models.TServiceError>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TServiceInfo, api.models.TServiceInfo>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TItem, api.models.TItem>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TTimeWindow, api.models.TTimeWindow>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TTimeInterval, api.models.TTimeInterval>().ReverseMap();

            // Nested types such as TAccessLevelItem or TDeviceItem need their own map here.
            // Without one, properties and collections of those types fail at map time instead of
            // being mapped.
            this.CreateMap<api.v1_6_1_3088.TAccessZone, api.models.TAccessZone>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TEntryPoint, api.models.TEntryPoint>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TComputer, api.models.TComputer>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TSection, api.models.TSection>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TSectionsGroup, api.models.TSectionsGroup>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TComPort, api.models.TComPort>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TDevice, api.models.TDevice>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TDeviceItem, api.models.TDeviceItem>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TEventType, api.models.TEventType>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TPersonData, api.models.TPersonData>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TEvent, api.models.TEvent>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TEventAccessFlags, api.models.TEventAccessFlags>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TAccessLevel, api.models.TAccessLevel>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TAccessLevelItem, api.models.TAccessLevelItem>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TKeyData, api.models.TKeyData>().ReverseMap();
            this.CreateMap<api.v1_6_1_3088.TReaderItem, api.models.TReaderItem>().ReverseMap();
        }
    }
}
