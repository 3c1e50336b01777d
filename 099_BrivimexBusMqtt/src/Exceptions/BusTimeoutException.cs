/*
 * Exception for a bus result with no delivery, reporting the destination, request name and elapsed
 * time.
 */
using Brivimex.Bus.Mqtt.Payload;

namespace Brivimex.Bus.Mqtt.Exceptions;

public class BusTimeoutException : BusException
{
	public BusTimeoutException(MqttResult mqttResult) : base(mqttResult) { }
	public override string Message => $"{Destination} [{Name}] timeout for {Elapsed}";
}
