using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Brivimex.Bus.Mqtt
{
	/// <summary>
	/// Status codes for an MQTT operation
	/// </summary>
	public enum MqttResultState
	{
		/// <summary>
		/// Undefined error
		/// </summary>
		[EnumMember(Value = "undefined")]
		Undefined = 0,

		/// <summary>
		/// Operation performed successfully
		/// </summary>
		[EnumMember(Value = "ok")]
		Ok = 200,

		/// <summary>
		/// Operation failed
		/// </summary>
		[EnumMember(Value = "error")]
		Error = 400,

		/// <summary>
		/// Access denied
		/// </summary>
		[EnumMember(Value = "forbidden")]
		Forbidden = 403,

		/// <summary>
		/// Timeout
		/// </summary>
		[EnumMember(Value = "timeout")]
		Timeout = 408,

		/// <summary>
		/// Request rejected
		/// </summary>
		[EnumMember(Value = "rejected")]
		Rejected = 422,

		/// <summary>
		/// Internal error
		/// </summary>
		[EnumMember(Value = "internal_error")]
		InternalError = 500,
	}
}
