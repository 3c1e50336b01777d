/*
 * Error payload tagged "error", carrying a message and a serialized exception under the JSON names
 * "message" and "exception".
 */
using System;
using Newtonsoft.Json;

namespace Brivimex.Bus.Mqtt.Payload;

[Name("error")]
public class ErrorPayload
{
	[JsonProperty(PropertyName = "message")]
	public string Message { get; set; }

	[JsonProperty(PropertyName = "exception")]
	public ExceptionRepresentation Exception { get; set; }
}
