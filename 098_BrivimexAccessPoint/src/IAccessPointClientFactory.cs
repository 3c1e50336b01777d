 /*
  * Asynchronously creates the general client or a door, turnstile or gateway client. Each kind is
  * addressed either by a name with an optional node or by an EndpointSignature, and callers pick
  * the method whose interface matches the device.
  */
 using System.Threading.Tasks;

namespace Brivimex.AccessPoint;

public interface IAccessPointClientFactory
{
    Task<IAccessPointClient> Create(string name, string? node = null);
    
    Task<IAccessPointClient> Create(EndpointSignature signature);
    
    Task<IAccessPointDoorClient> CreateDoor(string name, string? node = null);
    
    Task<IAccessPointDoorClient> CreateDoor(EndpointSignature signature);
    
    Task<IAccessPointTurnstileClient> CreateTurnstile(string name, string? node = null);
    
    Task<IAccessPointTurnstileClient> CreateTurnstile(EndpointSignature signature);
    
    Task<IAccessPointGatewayClient> CreateGateway(string name, string? node = null);
    
    Task<IAccessPointGatewayClient> CreateGateway(EndpointSignature signature);
}
