/*
 * Payload tagged "rejected" with no fields; its type alone carries the meaning.
 */
namespace Brivimex.Bus.Mqtt.Payload;

[Name("rejected")]
public class RejectedPayload { }
