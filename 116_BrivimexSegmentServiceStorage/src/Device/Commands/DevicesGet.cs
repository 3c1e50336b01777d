/*
 * Defines the "devices_get" command: the arguments hold string device IDs through EntityIDs, and
 * the response returns the matching DeviceDto items.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_get" )]
public class DevicesGetArguments : EntityIDs<string>
{
    public DevicesGetArguments() : base() { }

    /// <summary>
    /// Lets a caller asking for one device pass the ID directly instead of building a collection.
    /// </summary>
    public DevicesGetArguments( string id ) : base( id ) { }

    public DevicesGetArguments( IEnumerable<string> ids ) : base( ids ) { }
}

[Name( "devices_get" )]
public class DevicesGetResponse : EntityItems<DeviceDto>
{
    public DevicesGetResponse() : base() { }

    public DevicesGetResponse( DeviceDto item ) : base( item ) { }

    public DevicesGetResponse( IEnumerable<DeviceDto> items ) : base( items ) { }
}
