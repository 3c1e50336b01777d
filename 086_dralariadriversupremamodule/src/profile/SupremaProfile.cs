/*
 * Registers AutoMapper conversions from Suprema API types to WS types and to the boilerplate
 * Person model. Each pair is handled by a dedicated converter instead of member-by-member mapping.
 */
using AutoMapper;
using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.profile.converters;

namespace dralaria.driver.suprema.module.profile {

  public class SupremaProfile : Profile{
    public SupremaProfile() {
      // Both Rows52 maps use EventConverter. Its WSMsg conversion maps the same row to WSEvent
      // through the mapper, so the next line must stay registered.
      CreateMap<Rows52, WSMsg>().ConvertUsing<EventConverter>();
      CreateMap<Rows52, WSEvent>().ConvertUsing<EventConverter>();
      CreateMap<User_id7, WSUserId>().ConvertUsing<UserIdConverter>();
      CreateMap<User_group_id7, WSUserGroupId>().ConvertUsing<UserGroupIdConverter>();
      CreateMap<Event_type_id2, WSEventTypeId>().ConvertUsing<EventTypeIdConverter>();
      CreateMap<Device_id14, WSDeviceId>().ConvertUsing<DeviceIdConverter>();
      CreateMap<Door_id2, WSDoorId>().ConvertUsing<DoorIdConverter>();
      CreateMap<Timezone, WSTimezone>().ConvertUsing<TimezoneConverter>();
      CreateMap<Res____User___C, dralaria.boilerplate.data.model.Person>().ConvertUsing<PersonConverter>();
    }
  }
}
