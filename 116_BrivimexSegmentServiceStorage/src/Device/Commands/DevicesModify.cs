/*
 * Defines the "devices_modify" command: it takes DeviceModifyDto items and answers with the
 * changes computed between current and old device lists. Through the using alias, the response is
 * typed on Brivimex.Device.Dto.DeviceDto.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;
using global::System.Linq;

using Brivimex;
using Brivimex.Device.Dto;
using Brivimex.Segment.Service.Storage.Device.Dto;
using DeviceDto = Brivimex.Device.Dto.DeviceDto;

/// <summary>
/// Each item carries the Id of its target device together with the mutation fields inherited from
/// DeviceMutationDto.
/// </summary>
[Name( "devices_modify" )]
public class DevicesModifyArguments : EntityItems<DeviceModifyDto>
{
    public DevicesModifyArguments() : base() { }

    public DevicesModifyArguments( DeviceModifyDto item ) : base( item ) { }

    public DevicesModifyArguments( IEnumerable<DeviceModifyDto> items ) : base( items ) { }
}

/// <summary>
/// DeviceDto here is Brivimex.Device.Dto.DeviceDto through the alias, not this namespace's
/// DeviceDto.
/// </summary>
[Name( "devices_modify" )]
public class DevicesModifyResponse : EntityModifications<DeviceDto>
{
    public DevicesModifyResponse() : base() { }

    /// <summary>
    /// Does not chain to a base constructor with arguments, so Changes is the only state this
    /// constructor sets.
    /// </summary>
    public DevicesModifyResponse( IEnumerable<DeviceDto> current, IEnumerable<DeviceDto> old )
    {
        // The lambda hands GetChanges each device's Endpoint. ToList materializes the result right
        // away, so Changes holds a fixed list instead of a deferred query over current and old.
        Changes = GetChanges( current, old, x => x.Endpoint ).ToList();
    }
}
