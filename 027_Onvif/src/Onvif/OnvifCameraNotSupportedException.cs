/*
 * Camera exception subtype offering the parameterless, message and message-plus-inner constructors
 * like its siblings.
 */
using System;

namespace Onvif
{
	public class OnvifCameraNotSupportedException : OnvifCameraException
	{
		public OnvifCameraNotSupportedException()
		{
		}

		public OnvifCameraNotSupportedException(string message) : base(message)
		{
		}

		public OnvifCameraNotSupportedException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
