/*
 * Non-2xx HTTP reply other than 401, keeping the numeric status parsed from the response status
 * line.
 */
namespace Onvif
{
	public class OnvifCameraHttpStatusException : OnvifCameraException
	{
		public int StatusCode { get; }

		public OnvifCameraHttpStatusException(int status, string message) : base(message) => StatusCode = status;
	}
}
