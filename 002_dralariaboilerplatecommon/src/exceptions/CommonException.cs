/*
 * Defines the exception type this library throws for its own errors, either with a message alone
 * or with a message and an inner exception.
 */
using System;

namespace dralaria.boilerplate.common.exceptions;

public class CommonException : Exception
{
	public CommonException(string message)
		: base(message)
	{
	}

	public CommonException(string message, Exception ex)
		: base(message, ex)
	{
	}
}
