/*
 * Territory event kinds with explicit integers and wire strings, plus a static class that repeats
 * those wire strings as constants usable wherever a compile-time string is required.
 */
using Brivimex.Segment.Territories.Resources;
using System.Runtime.Serialization;

namespace Brivimex.Segment.Territories
{
	public enum TerritoryEventType
	{
		[EnumMember(Value = "undefined")]
		Undefined = 0,
		[EnumMember(Value = "territory_entry")]
		[TitleLocalized(typeof(TerritoryEventTypeTitle))]
		Entry = 1,
		[EnumMember(Value = "territory_entry_denied")]
		[TitleLocalized(typeof(TerritoryEventTypeTitle))]
		EntryDenied = 2,
		[EnumMember(Value = "territory_exit")]
		[TitleLocalized(typeof(TerritoryEventTypeTitle))]
		Exit = 3,
		[EnumMember(Value = "territory_exit_denied")]
		[TitleLocalized(typeof(TerritoryEventTypeTitle))]
		ExitDenied = 4 // прохода на выход не было
	}

	/// <summary>
	/// Each constant copies an EnumMember string above verbatim; editing one without the other
	/// makes them disagree.
	/// </summary>
	public static class TerritoryEventTypeName
	{
		public const string Entry = "territory_entry";
		public const string EntryDenied = "territory_entry_denied";
		public const string Exit = "territory_exit";
		public const string ExitDenied = "territory_exit_denied";
	}
}
