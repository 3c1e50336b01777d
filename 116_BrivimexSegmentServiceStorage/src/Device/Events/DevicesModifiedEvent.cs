/*
 * The "devices_modified" event. It holds the changes computed between current and old
 * DeviceWithLocalizationsDto lists, built the same way as the devices_modify response.
 */
namespace Brivimex.Segment.Service.Storage.Device.Events;

using global::System.Collections.Generic;
using global::System.Linq;

using Newtonsoft.Json;
using Brivimex;
using Brivimex.Device;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_modified" )]
public class DevicesModifiedEvent : EntityModifications<DeviceWithLocalizationsDto>
{
    public DevicesModifiedEvent() : base() { }

    public DevicesModifiedEvent( IEnumerable<DeviceWithLocalizationsDto> current, IEnumerable<DeviceWithLocalizationsDto> old )
    {
        // GetChanges gets each device's Endpoint through the lambda. ToList stores the result as a
        // concrete list.
        Changes = GetChanges( current, old, x => x.Endpoint ).ToList();
    }
}
