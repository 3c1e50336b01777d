/*
 * Defines the "devices_get_by_categories" command, with category strings in and DeviceDto items
 * out. Both constructor sets only forward to their base classes.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_get_by_categories" )]
public class DevicesGetByCategoriesArguments : EntityCategories
{
    public DevicesGetByCategoriesArguments() : base() { }

    /// <summary>
    /// Single-category convenience form, forwarded to the EntityCategories constructor that takes
    /// one string.
    /// </summary>
    public DevicesGetByCategoriesArguments( string category ) : base( category ) { }

    public DevicesGetByCategoriesArguments( IEnumerable<string> categories ) : base( categories ) { }
}

[Name( "devices_get_by_categories" )]
public class DevicesGetByCategoriesResponse : EntityItems<DeviceDto>
{
    public DevicesGetByCategoriesResponse() : base() { }

    public DevicesGetByCategoriesResponse( DeviceDto item ) : base( item ) { }

    public DevicesGetByCategoriesResponse( IEnumerable<DeviceDto> items ) : base( items ) { }
}
