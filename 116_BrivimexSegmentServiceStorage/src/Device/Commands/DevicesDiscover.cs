/*
 * Defines the "devices_discover" command: a required set of node names goes in, and a list of
 * device snapshot items comes back.
 */
namespace Brivimex.Segment.Service.Storage.Device.Commands;

using global::System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex;
using Brivimex.Device.Dto;
using Brivimex.Segment.Service.Storage.Device.Dto;

[Name( "devices_discover" )]
public class DevicesDiscoverArguments
{
    /// <summary>
    /// JsonRequired makes Newtonsoft throw during deserialization when "node_names" is absent or
    /// null.
    /// </summary>
    [JsonProperty(PropertyName = "node_names"), JsonRequired]
    public HashSet<string> NodeNames { get; set; }
}

[Name( "devices_discover" )]
public class DevicesDiscoverResponse : EntityItems<DeviceSnapshotBaseDto>
{
    public DevicesDiscoverResponse() : base() { }

    public DevicesDiscoverResponse( DeviceSnapshotBaseDto item ) : base( item ) { }

    public DevicesDiscoverResponse( IEnumerable<DeviceSnapshotBaseDto> items ) : base( items ) { }
}
