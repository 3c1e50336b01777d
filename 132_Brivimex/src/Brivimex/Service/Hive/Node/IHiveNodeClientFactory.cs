/*
 * Asynchronously creates a client for the node named by name; the second node argument is
 * optional.
 */
using System.Threading.Tasks;

namespace Brivimex.Service.Hive.Node
{
	public interface IHiveNodeClientFactory
	{
		Task<IHiveNodeClient> Create(string name, string node = null);
	}
}
