/*
 * Defines the "devices_unregister" command: string device IDs go in, and the removed devices come
 * back as DeviceDto items.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;
using Brivimex;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_unregister" )]
public class DevicesUnregisterArguments : EntityIDs<string>
{
    public DevicesUnregisterArguments() : base() { }

    public DevicesUnregisterArguments( string id ) : base( id ) { }

    public DevicesUnregisterArguments( IEnumerable<string> ids ) : base( ids ) { }
}

/// <summary>
/// With no alias in this file, DeviceDto here is the Storage.Device.Dto class.
/// </summary>
[Name( "devices_unregister" )]
public class DevicesUnregisterResponse : EntityItems<DeviceDto>
{
    public DevicesUnregisterResponse() : base() { }

    public DevicesUnregisterResponse( DeviceDto item ) : base( item ) { }

    public DevicesUnregisterResponse( IEnumerable<DeviceDto> items ) : base( items ) { }
}
