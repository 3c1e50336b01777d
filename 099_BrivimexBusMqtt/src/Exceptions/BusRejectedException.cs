/*
 * Exception for a bus result in the Rejected state, reporting the destination and request name.
 */
using Brivimex.Bus.Mqtt.Payload;

namespace Brivimex.Bus.Mqtt.Exceptions;

public class BusRejectedException : BusException
{
	public BusRejectedException(MqttResult mqttResult) : base(mqttResult) { }
	public override string Message => $"{Destination} [{Name}] rejected";
}
