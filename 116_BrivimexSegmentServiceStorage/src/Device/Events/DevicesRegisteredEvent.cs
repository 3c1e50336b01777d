/*
 * The "devices_registered" event, carrying registered devices as DeviceWithLocalizationsDto items
 * through EntityItems.
 */
namespace Brivimex.Segment.Service.Storage.Device.Events;

using global::System.Collections.Generic;

using Newtonsoft.Json;
using Brivimex;
using Brivimex.Device;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_registered" )]
public class DevicesRegisteredEvent : EntityItems<DeviceWithLocalizationsDto>
{
    public DevicesRegisteredEvent() : base() { }

    /// <summary>
    /// Single-device form, forwarded unchanged to the EntityItems constructor.
    /// </summary>
    public DevicesRegisteredEvent( DeviceWithLocalizationsDto item ) : base( item ) { }

    public DevicesRegisteredEvent( IEnumerable<DeviceWithLocalizationsDto> items ) : base( items ) { }
}
