/*
 * Defines the "devices_query_ql" command. It mirrors devices_query but adds a field-set string,
 * and the results are DeviceDtoQl items, whose members are all optional.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System;
using global::System.Collections.Generic;
using Brivimex;
using Brivimex.Segment.Service.Storage.Device.DtoQl;
using Brivimex.Segment.Service.Storage.Device.Filters;

[Name( "devices_query_ql" )]
public class DevicesQueryQlArguments : EntityQueryQl<DeviceFilter>
{
    public DevicesQueryQlArguments() : base() { }

    /// <summary>
    /// fieldSet is the extra argument compared with DevicesQueryArguments, and it is passed on to
    /// EntityQueryQl.
    /// </summary>
    public DevicesQueryQlArguments( Pagination pagination, Sort sort, DeviceFilter filter, String fieldSet ) : base( pagination, sort, filter, fieldSet ) { }
}

/// <summary>
/// The items are DeviceDtoQl rather than DeviceDto, so members the query did not fill stay null.
/// </summary>
[Name( "devices_query_ql" )]
public class DevicesQueryQlResponse : EntityPageItems<DeviceDtoQl>
{
    public DevicesQueryQlResponse() : base() { }

    public DevicesQueryQlResponse( DeviceDtoQl item ) : base( item ) { }

    public DevicesQueryQlResponse( IEnumerable<DeviceDtoQl> items ) : base( items ) { }

    public DevicesQueryQlResponse( IEnumerable<DeviceDtoQl> items, Int32 totalCount, Pagination pagination ) : base( items, totalCount, pagination ) { }
}
