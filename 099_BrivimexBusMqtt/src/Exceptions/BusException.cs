/*
 * Base type of the bus exceptions, built from an MqttResult and exposing its state, timing and
 * request header fields. FromMqttResult picks the subclass: a result with a delivery maps by its
 * state, and one without a delivery becomes a timeout.
 */
using System;
using Brivimex.Bus.Mqtt.Payload;

namespace Brivimex.Bus.Mqtt.Exceptions;

public abstract class BusException : Exception
{
	/// <summary>
	/// A remote error payload becomes the inner exception; with no error payload, InnerException
	/// stays null.
	/// </summary>
	public BusException(MqttResult mqttResult) : base(string.Empty, mqttResult.Error.IsNotNull() ? new BusInnerException(mqttResult.Error) : null) => MqttResult = mqttResult;

	public MqttResult MqttResult { get; }
	public MqttResultState ResultState => MqttResult.ResultState;
	public string Destination => MqttResult.Request?.Header.Destination;
	public string Name => MqttResult.Request?.Header.Name;
	public TimeSpan Elapsed => MqttResult.Elapsed;

	public static BusException FromMqttResult(MqttResult mqttResult)
	{
		// Only the states listed below map to an exception; any other state with a delivery yields
		// null.
		if (mqttResult.Delivery.IsNotNull())
			return mqttResult.ResultState switch
			{
				MqttResultState.Forbidden => new BusForbiddenException(mqttResult),
				MqttResultState.Error => new BusErrorException(mqttResult),
				MqttResultState.InternalError => new BusInternalErrorException(mqttResult),
				MqttResultState.Rejected => new BusRejectedException(mqttResult),
				_ => default,
			};
		// No delivery arrived, so the result is reported as a timeout whatever its state.
		return new BusTimeoutException(mqttResult);
	}
}
