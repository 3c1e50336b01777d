/*
 * Converts Suprema event rows returned by the API into the WebSocket event model and wraps them in
 * a message. ToWSEvent copies the flat fields directly. It hands each nested part (user, group,
 * device, event type, timezone, doors) to a private mapper. Because of the null-conditional calls,
 * a part missing from the row stays null instead of becoming an empty object.
 */
namespace dralaria.driver.suprema.module.extensions;


using dralaria.driver.suprema.module.api;
using dralaria.driver.suprema.module.api.models.events;
using dralaria.driver.suprema.module.service;


public static class EventExtensions
{

    /// <summary>
    /// A null row yields null. A row that is present always yields a WSEvent, even if every nested
    /// part is missing.
    /// </summary>
    public static WSEvent? ToWSEvent(this EventRow? source)
    {
        if (source is null)
            return null;
        return
            new WSEvent()
            {
                Id = source.Id,
                ServerDatetime = source.Server_datetime,
                Datetime = source.Datetime,
                Index = source.Index,
                UserIdName = source.User_id_name,
                UserId = source.User_id?.ToWSUserId(),
                UserGroupId = source.User_group_id?.ToWSUserGroupId(),
                UserPhone = source.User_phone,
                UserEmail = source.User_email,
                DeviceId = source.Device_id?.ToWSDeviceId(),
                EventTypeId = source.Event_type_id?.ToWSEventTypeId(),
                IsDst = source.Is_dst,
                Parameter = source.Parameter,
                Timezone = source.Timezone?.ToWSTimezone(),
                UserUpdateByDevice = source.User_update_by_device,
                Hint = source.Hint,
                Temperature = source.Temperature,
                DoorIdList = source.Door_id?.Select(d => d.ToWSDoorId()).ToList(),
                PktDeviceId = source.Pkt_device_id,
            };
    }

    /// <summary>
    /// The source is declared non-null, but the call goes through the null-tolerant ToWSEvent, so
    /// the Event property follows whatever that returns.
    /// </summary>
    public static WSMsg ToWSMsg(this EventRow source)
        => new()
        {
            Event = source.ToWSEvent()
        };

    private static WSUserId ToWSUserId(this EventUserId source)
        => new()
        {
            UserId = source.User_id,
            Name = source.Name,
            PhotoExists = source.Photo_exists
        };
    private static WSUserGroupId ToWSUserGroupId(this EventUserGroupId source)
        => new()
        {
            Id = source.Id,
            Name = source.Name
        };
    private static WSDeviceId ToWSDeviceId(this EventDeviceId source)
        => new()
        {
            Id = source.Id,
            Name = source.Name
        };
    /// <summary>
    /// Name is not copied from the row. It is looked up from Code through ToBioStarEventTypeName,
    /// so the name in the WebSocket event depends on that lookup rather than on the API's own name.
    /// </summary>
    private static WSEventTypeId ToWSEventTypeId(this EventTypeId source)
        => new()
        {
            Code = source.Code,
            Name = source.Code.ToBioStarEventTypeName()
        };
    private static WSTimezone ToWSTimezone(this EventTimezone source)
        => new()
        {
            Half = source.Half,
            Hour = source.Hour,
            Negative = source.Negative
        };
    private static WSDoorId ToWSDoorId(this EventDoorId source)
        => new()
        {
            Id = source.Id,
            Name = source.Name
        };
}
