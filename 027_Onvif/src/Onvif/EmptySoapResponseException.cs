/*
 * Exception raised when the response text contains no SOAP envelope, meaning the camera sent
 * nothing usable back.
 */
using System;

namespace Onvif
{
	public class EmptySoapResponseException : OnvifCameraException
	{
		public EmptySoapResponseException()
		{
		}

		public EmptySoapResponseException(string message) : base(message)
		{
		}

		public EmptySoapResponseException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
