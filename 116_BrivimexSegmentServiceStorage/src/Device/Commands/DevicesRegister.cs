/*
 * Defines the "devices_register" command: DevicesRegisterDto entries go in, and the registered
 * devices come back typed on Brivimex.Device.Dto.DeviceDto through the alias.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;

using Brivimex;
using Brivimex.Device.Dto;
using Brivimex.Segment.Service.Storage.Device.Dto;
using DeviceDto = Brivimex.Device.Dto.DeviceDto;

[Name( "devices_register" )]
public class DevicesRegisterArguments : EntityItems<DevicesRegisterDto>
{
    public DevicesRegisterArguments() : base() { }

    public DevicesRegisterArguments( DevicesRegisterDto dto  ) : base( dto ) { }

    public DevicesRegisterArguments( IEnumerable<DevicesRegisterDto> dtos ) : base( dtos ) { }
}

/// <summary>
/// DeviceDto refers to Brivimex.Device.Dto through the alias.
/// </summary>
[Name( "devices_register" )]
public class DevicesRegisterResponse : EntityItems<DeviceDto>
{
    /// <summary>
    /// Unlike the other responses, these constructors assign Items themselves instead of chaining
    /// to base constructors with arguments.
    /// </summary>
    public DevicesRegisterResponse() { }

    public DevicesRegisterResponse( DeviceDto item )
    {
        // A null item still produces a one-element list holding null.
        Items = new List<DeviceDto> { item };
    }

    public DevicesRegisterResponse( IEnumerable<DeviceDto> items )
    {
        // Copies the sequence into a new list, which throws ArgumentNullException when items is
        // null.
        Items = new List<DeviceDto>( items );
    }
}
