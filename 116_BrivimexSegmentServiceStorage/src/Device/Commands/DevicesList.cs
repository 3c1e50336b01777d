/*
 * Defines the "devices_list" command: optional Pagination goes in, and a paged list of
 * DeviceDigestDto summaries comes back, with a total count and the pagination used.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System;
using global::System.Collections.Generic;
using Brivimex;
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_list" )]
public class DevicesListArguments
{
    /// <summary>
    /// With this constructor Pagination stays null unless set afterwards.
    /// </summary>
    public DevicesListArguments() { }

    public DevicesListArguments( Pagination pagination )
    {
        Pagination = pagination;
    }

    /// <summary>
    /// Carries no JsonRequired, so a request without "pagination" deserializes with a null value.
    /// </summary>
    [JsonProperty(PropertyName = "pagination")]
    public Pagination Pagination { get; set; }
}

[Name( "devices_list" )]
public class DevicesListResponse : EntityPageItems<DeviceDigestDto>
{
    public DevicesListResponse() : base() { }

    public DevicesListResponse( DeviceDigestDto item ) : base( item ) { }

    public DevicesListResponse( IEnumerable<DeviceDigestDto> items ) : base( items ) { }

    /// <summary>
    /// Takes totalCount separately from items, since a page can hold fewer items than the full
    /// result.
    /// </summary>
    public DevicesListResponse( IEnumerable<DeviceDigestDto> items, Int32 totalCount, Pagination pagination ) : base( items, totalCount, pagination ) { }
}
