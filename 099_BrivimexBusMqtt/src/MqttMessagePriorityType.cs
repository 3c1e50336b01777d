using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Brivimex.Bus.Mqtt
{
	/// <summary>
	/// Processing priority for an MQTT message
	/// </summary>
	public enum MqttMessagePriorityType
	{
		/// <summary>
		/// Lowest possible priority
		/// </summary>
		[EnumMember(Value = "lowest")]
		Lowest = 0,

		/// <summary>
		/// Lower priority
		/// </summary>
		[EnumMember(Value = "lower")]
		Lower = 2,

		/// <summary>
		/// Low priority
		/// </summary>
		[EnumMember(Value = "low")]
		Low = 4,
		/// <summary>
		/// Below normal priority
		/// </summary>
		[EnumMember(Value = "below_normal")]
		BelowNormal = 6,

		/// <summary>
		/// Normal priority
		/// </summary>
		[EnumMember(Value = "normal")]
		Normal = 8,
		/// <summary>
		/// Above normal priority
		/// </summary>
		[EnumMember(Value = "above_normal")]
		AboveNormal = 10,
		/// <summary>
		/// Medium priority, between above normal and high
		/// </summary>
		[EnumMember(Value = "medium")]
		Medium = 12,

		/// <summary>
		/// High priority
		/// </summary>
		[EnumMember(Value = "high")]
		High = 16,

		/// <summary>
		/// Higher priority
		/// </summary>
		[EnumMember(Value = "higher")]
		Higher = 32,

		/// <summary>
		/// Highest possible priority
		/// </summary>
		[EnumMember(Value = "highest")]
		Highest = 64,
	}
}
