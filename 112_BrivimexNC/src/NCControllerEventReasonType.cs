using System.Runtime.Serialization;
using Brivimex.Device;

namespace Brivimex.NC
{
	/// <summary>
	/// Тип причины
	/// </summary>
	public enum NCControllerEventReasonType
	{
		/// <summary>
		/// Неопределен (например, в проблете)
		/// </summary>
		[EnumMember (Value = "undefined")]
		Undefined = 0,

		/// <summary>
		/// Считыватель 0
		/// </summary>
		[EnumMember (Value = "reader_0")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader0 = 1,

		/// <summary>
		/// Считыватель 1
		/// </summary>
		[EnumMember (Value = "reader_1")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader1 = 2,

		/// <summary>
		/// Считыватель 2
		/// </summary>
		[EnumMember (Value = "reader_2")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader2 = 3,

		/// <summary>
		/// Считыватель 3
		/// </summary>
		[EnumMember (Value = "reader_3")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader3 = 4,

		/// <summary>
		/// Считыватель 4
		/// </summary>
		[EnumMember (Value = "reader_4")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader4 = 5,

		/// <summary>
		/// Считыватель 5
		/// </summary>
		[EnumMember (Value = "reader_5")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader5 = 6,

		/// <summary>
		/// Считыватель 6
		/// </summary>
		[EnumMember (Value = "reader_6")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader6 = 7,

		/// <summary>
		/// Считыватель 7
		/// </summary>
		[EnumMember (Value = "reader_7")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Reader7 = 8,

		/// <summary>
		/// Реле 0
		/// </summary>
		[EnumMember (Value = "relay_0")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Relay0 = 9,

		/// <summary>
		/// Реле 1
		/// </summary>
		[EnumMember (Value = "relay_1")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Relay1 = 10,

		/// <summary>
		/// Реле 2
		/// </summary>
		[EnumMember (Value = "relay_2")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Relay2 = 11,

		/// <summary>
		/// Реле 3
		/// </summary>
		[EnumMember (Value = "relay_3")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		Relay3 = 12,

		/// <summary>
		/// Реле 4
		/// </summary>
		[EnumMember (Value = "relay_4")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		RelayExpander0 = 13,

		/// <summary>
		/// Реле 5
		/// </summary>
		[EnumMember (Value = "relay_5")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		RelayExpander1 = 14,

		/// <summary>
		/// Реле 6
		/// </summary>
		[EnumMember (Value = "relay_6")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		RelayExpander2 = 15,

		/// <summary>
		/// Реле 7
		/// </summary>
		[EnumMember (Value = "relay_7")]
		[TitleLocalized (typeof (Resources.NCControllerEventReasonTypeTitle))]
		RelayExpander3 = 16,
	}
}
