/*
 * Creates an IMqttQueueClient for a queue name, optionally on a node.
 */
using System.Threading.Tasks;

using Brivimex.Service;

namespace Brivimex.Service.MqttQueue
{
	public interface IMqttQueueClientFactory
	{
		Task<IMqttQueueClient> Create(string name, string node = null);
	}
}
