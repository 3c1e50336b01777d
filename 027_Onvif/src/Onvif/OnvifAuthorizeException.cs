/*
 * Authorization failure, raised for HTTP 401 replies and for SOAP faults whose reason or subcode
 * indicates the device is not authorized.
 */
using System;

namespace Onvif
{
	/// <summary>Ошибка авторизации. Неверные учётные данные.</summary>
	public class OnvifAuthorizeException : OnvifCameraException
	{
		public OnvifAuthorizeException()
		{
		}

		public OnvifAuthorizeException(string message) : base(message)
		{
		}

		public OnvifAuthorizeException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
