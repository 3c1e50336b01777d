/*
 * Asynchronously creates a manager client; the node argument is optional and defaults to null.
 */
using System.Threading.Tasks;

namespace Brivimex.Service.Hive.Manager
{
	public interface IHiveManagerClientFactory
	{
		Task<IHiveManagerClient> Create(string node = null);
	}
}
