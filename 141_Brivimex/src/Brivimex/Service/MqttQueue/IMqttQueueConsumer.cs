/*
 * Local endpoint that receives a queue's deliveries under ConsumerSignature. Consume installs a
 * handler for MqttQueueDeliverArguments, ConsumeCancel stops delivery, and IsConsuming reports
 * which of the two holds.
 */
using System;
using System.Threading.Tasks;

using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Service.MqttQueue.Commands;

namespace Brivimex.Service.MqttQueue
{

	public interface IMqttQueueConsumer : ILocalEndpoint
	{
		EndpointSignature ConsumerSignature { get; }


		bool IsConsuming { get; }

		Task<MqttResult<MqttQueueConsumeResponse>> Consume(Func<IDeliveryHandlerContext, MqttQueueDeliverArguments, Task> handler, MqttQueueConsumeParameters consumeParameters = null);
		Task<MqttResult<MqttQueueConsumeCancelResponse>> ConsumeCancel();
	}
}
