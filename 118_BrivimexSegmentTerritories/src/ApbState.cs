/*
 * Three states for the apb_state setting, each with a lowercase wire name.
 */
using System.Runtime.Serialization;

namespace Brivimex.Segment.Territories
{
	public enum ApbState
	{
		[EnumMember(Value = "undefined")]
		Undifined,
		[EnumMember(Value = "on")]
		On,
		[EnumMember(Value = "off")]
		Off
	}
}
