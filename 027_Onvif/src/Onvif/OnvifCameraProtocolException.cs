/*
 * Raised when the reply lacks a root, a Body or a Body child, and for unclassified SOAP faults.
 */
using System;

namespace Onvif
{
	public class OnvifCameraProtocolException : OnvifCameraException
	{
		public OnvifCameraProtocolException()
		{
		}

		public OnvifCameraProtocolException(string message) : base(message)
		{
		}

		public OnvifCameraProtocolException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
