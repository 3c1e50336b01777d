using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Segment.Service.Storage
{
	/// <summary>
	/// Client contract that fetches access-control rules; unlike the other clients it does not
	/// extend IRemoteEndpoint and has no subscriptions.
	/// </summary>
	public interface IStorageAclProviderServiceClient
	{
		/// <summary>
		/// Get client's rules by it's signature
		/// </summary>
		/// <param name="timeout"> Task execution timeout </param> 
		/// <param name="cancellationToken"> A cancellation token used to propagate notification that the task should be canceled. </param>
		/// <returns>An awaitable task with response as an MqttResult object</returns>
		Task<MqttResult<object>> GetBySignature(TimeSpan? timeout  = null, CancellationToken? cancellationToken  = null);
	}
}
