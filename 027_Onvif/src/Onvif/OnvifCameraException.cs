/*
 * Common base of the camera exceptions here, so a single catch covers every more specific failure.
 */
using System;

namespace Onvif
{
	public class OnvifCameraException : Exception
	{
		public OnvifCameraException()
		{
		}
		public OnvifCameraException(string message) : base(message)
		{
		}

		public OnvifCameraException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
