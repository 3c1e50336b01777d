/*
 * Request naming a connection, a schema id and the OnlyLocation flag.
 */
namespace Telvanor.StreletzIntegral.Api.Types;

public class DevicesFromSchemaRequest
{
    public required string ConnectionId { get; set; }
    public required int SchemaId { get; set; }
    public required bool OnlyLocation { get; set; }
}
