/*
 * Exception that carries a remote error payload as the inner exception of a bus exception. Its
 * message is the payload's message, or empty if that is null.
 */
using System;
using Brivimex.Bus.Mqtt.Payload;

namespace Brivimex.Bus.Mqtt.Exceptions;

public class BusInnerException : Exception
{
	public BusInnerException(ErrorPayload errorPayload) : base(errorPayload.Message ?? string.Empty) => _errorPayload = errorPayload;
	
	private readonly ErrorPayload _errorPayload;

    /// <summary>
    /// Reports the stack trace carried in the payload, not a local one; null when the payload has
    /// no exception.
    /// </summary>
    public override string StackTrace => _errorPayload.Exception?.StackTrace;
}
