/*
 * The device result shape for devices_query_ql. Every member is optional and has no initializer,
 * so anything the query did not return stays null. That includes Enabled and Data, which DeviceDto
 * defaults.
 */
namespace Brivimex.Segment.Service.Storage.Device.DtoQl;

using global::System.Collections.Generic;
using Newtonsoft.Json;
using Brivimex;
using Brivimex.Device.Dto;
using Brivimex.Segment.Service.Storage;
using Brivimex.Segment.Service.Storage.DtoQl;
using Brivimex.Segment.Service.Storage.Node.Dto;


/// <summary>
/// Derives from DtoQl with itself as the type argument.
/// </summary>
public class DeviceDtoQl : DtoQl<DeviceDtoQl>
{
    [ JsonProperty( PropertyName = "information" ) ]
    public DeviceInformationDto Information { get; set; }

    /// <summary>
    /// A string here, whereas DeviceDto holds configuration as a JObject.
    /// </summary>
    [ JsonProperty( PropertyName = "configuration" ) ]
    public string Configuration { get; set; }

    [ JsonProperty( PropertyName = "title" ) ]
    public string Title { get; set; }

    /// <summary>
    /// Marked nullable, unlike the required Endpoint of DeviceDto.
    /// </summary>
    [ JsonProperty( PropertyName = "endpoint" ) ]
    public EndpointSignature? Endpoint { get; set; }

    [ JsonProperty( PropertyName = "categories" ) ]
    public LocalizedCategoriesSet Categories { get; set; }

    [ JsonProperty( PropertyName = "name" ) ]
    public string Name { get; set; }

    [ JsonProperty( PropertyName = "description" ) ]
    public string Description { get; set; }

    /// <summary>
    /// A nullable bool, so an omitted "enabled" reads as null and is told apart from false.
    /// DeviceDto instead defaults it to true.
    /// </summary>
    [ JsonProperty( PropertyName = "enabled" ) ]
    public bool? Enabled { get; set; }

    [ JsonProperty( PropertyName = "node" ) ]
    public NodeDigestDto Node { get; set; }

    /// <summary>
    /// Items are DataItemDtoQl, and the list stays null when "data" is absent.
    /// </summary>
    [ JsonProperty( PropertyName = "data" ) ]
    public List<DataItemDtoQl> Data { get; set; }
}
