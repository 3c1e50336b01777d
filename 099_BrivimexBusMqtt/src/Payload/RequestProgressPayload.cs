/*
 * Payload tagged "progress" with no fields; its type alone carries the meaning.
 */
namespace Brivimex.Bus.Mqtt.Payload;

[Name("progress")]
public class RequestProgressPayload { }
