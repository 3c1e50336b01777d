/*
 * Declares asynchronous endpoint creation from a node, with name and details optional.
 */
using System.Threading.Tasks;

namespace Brivimex.Service
{
   public interface IEndpointFactory<TEndpoint>
   {
      Task<TEndpoint> Create(string node,
         string name = null,
         string details = null);
   }

}
