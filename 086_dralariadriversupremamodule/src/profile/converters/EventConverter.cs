/*
 * Turns a Suprema event row into a WSEvent, or into a WSMsg that wraps one. Plain fields are
 * copied directly. Nested ids, the timezone and the door list go back through the context's
 * mapper, so they rely on the other maps in the profile.
 */
using AutoMapper;

using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters{

  public class EventConverter : ITypeConverter<Rows52,WSEvent>, ITypeConverter<Rows52, WSMsg> {

    /// <summary>
    /// A null row gives null, and an existing destination is returned unchanged. The door list is
    /// mapped as a collection through the mapper.
    /// </summary>
    public WSEvent Convert(Rows52 source, WSEvent destination, ResolutionContext context) {
      return source != null ?
        destination ??
        new WSEvent{
          Id = source.Id,
          ServerDatetime = source.Server_datetime,
          Datetime = source.Datetime,
          Index = source.Index,
          UserIdName = source.User_id_name,
          UserId = context.Mapper.Map<WSUserId>(source.User_id),
          UserGroupId = context.Mapper.Map<WSUserGroupId>(source.User_group_id),
          UserPhone = source.User_phone,
          UserEmail = source.User_email,
          DeviceId = context.Mapper.Map<WSDeviceId>(source.Device_id),
          EventTypeId = context.Mapper.Map<WSEventTypeId>(source.Event_type_id),
          IsDst = source.Is_dst,
          Parameter = source.Parameter,
          Timezone = context.Mapper.Map<WSTimezone>(source.Timezone),
          UserUpdateByDevice = source.User_update_by_device,
          Hint = source.Hint,
          Temperature = source.Temperature,
          DoorIdList = context.Mapper.Map<IList<WSDoorId>>(source.Door_id)
        }
        : default;
	  }

    /// <summary>
    /// The row is not read here. It is mapped to WSEvent through the mapper, which dispatches to
    /// the overload above.
    /// </summary>
    public WSMsg Convert(Rows52 source, WSMsg destination, ResolutionContext context) {
      return source != null ?
     	  destination ??
        new WSMsg {
          Event = context.Mapper.Map<WSEvent>(source)
        }
        : default;
	  }
	}
}
