/*
 * Settings for publishing a message: priority, QoS, cancellation, culture, user and trace ID. Null
 * or unset values mean the caller gave no choice.
 */
using System.Globalization;
using System.Threading;
using MQTTnet.Protocol;

namespace Brivimex.Bus.Mqtt;

public class PublishParameters
{
    public PublishParameters() { }
    /// <summary>
    /// Copies all six properties. The CultureInfo reference is shared with the source, not cloned.
    /// </summary>
    public PublishParameters(PublishParameters other)
    {
        (QOS, CancellationToken, Culture, TraceID) = (other.QOS, other.CancellationToken, other.Culture, other.TraceID);
        (Priority, User) = (other.Priority, other.User);
    }

	public /* optional */ MqttMessagePriorityType? Priority { get; set; }
	public /* optional */ MqttQualityOfServiceLevel? QOS { get; set; }
    public CancellationToken CancellationToken { get; set; }
	public OptionalValue<CultureInfo> Culture { get; set; }
	public OptionalValue<string> User { get; set; }
	public OptionalValue<string> TraceID { get; set; }
}
