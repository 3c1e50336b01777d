 /*
  * Asynchronously creates the PnP client, optionally for a given node.
  */
 using System.Threading.Tasks;

namespace Brivimex.AccessPoint.PnP;

public interface IAccessPointPnPClientFactory
{
    Task<IAccessPointPnPClient> Create(string? node = null);
}
