/*
 * Camera exception subtype with the same three constructors; it adds no state beyond its base.
 */
using System;

namespace Onvif
{
	public class OnvifCameraTimeoutException : OnvifCameraException
	{
		public OnvifCameraTimeoutException()
		{
		}

		public OnvifCameraTimeoutException(string message) : base(message)
		{
		}

		public OnvifCameraTimeoutException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
