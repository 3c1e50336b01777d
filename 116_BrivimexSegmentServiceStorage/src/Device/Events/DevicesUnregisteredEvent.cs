/*
 * The "devices_unregistered" event, carrying removed devices as DeviceWithLocalizationsDto items
 * through EntityItems.
 */
namespace Brivimex.Segment.Service.Storage.Device.Events;

using global::System.Collections.Generic;

using Newtonsoft.Json;
using Brivimex;
using Brivimex.Device;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_unregistered" )]
public class DevicesUnregisteredEvent : EntityItems<DeviceWithLocalizationsDto>
{
    public DevicesUnregisteredEvent() : base() { }

    /// <summary>
    /// Single-device form, forwarded unchanged to the EntityItems constructor.
    /// </summary>
    public DevicesUnregisteredEvent( DeviceWithLocalizationsDto item ) : base( item ) { }

    public DevicesUnregisteredEvent( IEnumerable<DeviceWithLocalizationsDto> items ) : base( items ) { }
}
