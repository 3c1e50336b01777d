using System.Threading.Tasks;

namespace dralaria.driver.satel_ethma.module.impl.Publisher;

/// <summary>
/// Common interface for listenning.
/// </summary>
internal interface IListener
{
	/// <summary>
	/// Message pump.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <param name="obj"></param>
	/// <returns></returns>
	Task ReceiveMessageAsync<T>(T obj);
}
