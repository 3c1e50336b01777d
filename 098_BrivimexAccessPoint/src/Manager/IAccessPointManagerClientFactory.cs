 /*
  * Asynchronously creates the manager client, addressed only by an EndpointSignature.
  */
 using System.Threading.Tasks;

namespace Brivimex.AccessPoint.Manager;

public interface IAccessPointManagerClientFactory
{
    Task<IAccessPointManagerClient> Create(EndpointSignature signature);
}
