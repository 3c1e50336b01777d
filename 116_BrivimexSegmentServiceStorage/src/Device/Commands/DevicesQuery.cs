/*
 * Defines the "devices_query" command: pagination, sort and a DeviceFilter go in, and a paged list
 * of full DeviceDto items comes back.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;
using Brivimex;
using Brivimex.Segment.Service.Storage.Device.Dto;
using Brivimex.Segment.Service.Storage.Device.Filters;

[Name( "devices_query" )]
public class DevicesQueryArguments : EntityQuery<DeviceFilter>
{
    public DevicesQueryArguments() : base() { }

    /// <summary>
    /// Passes the three query parts straight to EntityQuery in the same order.
    /// </summary>
    public DevicesQueryArguments( Pagination pagination, Sort sort, DeviceFilter filter ) : base( pagination, sort, filter ) { }
}

[Name( "devices_query" )]
public class DevicesQueryResponse : EntityPageItems<DeviceDto>
{
    public DevicesQueryResponse() : base() { }

    public DevicesQueryResponse( DeviceDto item ) : base( item ) { }

    public DevicesQueryResponse( IEnumerable<DeviceDto> items ) : base( items ) { }

    /// <summary>
    /// totalCount is kept apart from items so a caller can page through results larger than one
    /// response.
    /// </summary>
    public DevicesQueryResponse( IEnumerable<DeviceDto> items, int totalCount, Pagination pagination ) : base( items, totalCount, pagination ) { }
}
