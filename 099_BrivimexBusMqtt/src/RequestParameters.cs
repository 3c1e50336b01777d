/*
 * Publish settings extended for request and reply with a wait timeout and a progress callback.
 */
using System;
using System.Threading.Tasks;

namespace Brivimex.Bus.Mqtt;

public class RequestParameters : PublishParameters
{
    public RequestParameters() { }
    /// <summary>
    /// Chains to the base copy, then copies the timeout and the callback reference.
    /// </summary>
    public RequestParameters(RequestParameters other) : base(other) => (Timeout, ProgressCallback) = (other.Timeout, other.ProgressCallback);
    
    /// <summary>
    /// Null means no timeout was chosen by the caller.
    /// </summary>
    public /* optional */ TimeSpan? Timeout { get; set; }
    public Func<MqttResult<Payload.RequestProgressPayload>, Task> ProgressCallback { get; set; }
}
