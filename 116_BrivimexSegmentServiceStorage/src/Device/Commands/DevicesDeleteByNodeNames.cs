/*
 * Defines the argument and response shapes for the "devices_delete_by_node_names" command: a set
 * of node names goes in, and a list of DeviceDto items comes back.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;

using Brivimex;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_delete_by_node_names" )]
public class DevicesDeleteByNodeNamesArguments
{
    /// <summary>
    /// NodeNames has no JsonProperty name, so Newtonsoft reads and writes it under "NodeNames".
    /// Being a HashSet, repeated names collapse into one entry.
    /// </summary>
    public HashSet<string> NodeNames { get; set; }
}

[Name( "devices_delete_by_node_names" )]
public class DevicesDeleteByNodeNamesResponse : EntityItems<DeviceDto>
{
    public DevicesDeleteByNodeNamesResponse() : base() { }

    public DevicesDeleteByNodeNamesResponse( DeviceDto item ) : base( item ) { }

    public DevicesDeleteByNodeNamesResponse( IEnumerable<DeviceDto> items ) : base( items ) { }
}
