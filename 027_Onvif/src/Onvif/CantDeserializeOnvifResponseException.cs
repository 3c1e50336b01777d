/*
 * Exception raised when a camera reply cannot be parsed as XML, or its Body or fault cannot be
 * deserialized.
 */
using System;

namespace Onvif
{
	public class CantDeserializeOnvifResponseException : OnvifCameraException
	{
		public CantDeserializeOnvifResponseException()
		{
		}

		public CantDeserializeOnvifResponseException(string message) : base(message)
		{
		}

		public CantDeserializeOnvifResponseException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
