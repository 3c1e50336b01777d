/*
 * Enumerates the reasons attached to territory events, each with a fixed integer and a snake_case
 * wire string given by EnumMember. Every member except Undefined also carries TitleLocalized
 * naming the TerritoryEventReasonTypeTitle resource type, so Undefined is the one reason without
 * that attribute. The enum holds no logic; it only fixes how a reason is numbered and named when
 * stored or serialized.
 */
using Brivimex.Segment.Territories.Resources;
using System.Runtime.Serialization;

namespace Brivimex.Segment.Territories
{
	/// <summary>
	/// Numbers are set explicitly and run without gaps from 0 to 35, so reordering the members
	/// leaves their integers unchanged. Changing a number or an EnumMember string changes how that
	/// reason appears in stored integers or serialized text.
	/// </summary>
	public enum TerritoryEventReasonType
	{
		/// <summary>
		/// Zero is the default value of this enum type, so an unassigned reason field reads as
		/// Undefined.
		/// </summary>
		[EnumMember(Value = "undefined")]
		Undefined = 0,
		/// <summary>
		/// From here on each member pairs its wire string with the same TitleLocalized attribute,
		/// so a new member needs both to match its neighbours.
		/// </summary>
		[EnumMember(Value = "passage_unverified")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageUnverified = 1,
		[EnumMember(Value = "passage_normal")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageNormal = 2,
		[EnumMember(Value = "passage_actual")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageActual = 3,
		[EnumMember(Value = "identifier")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Identifier = 4,
		[EnumMember(Value = "identifier_unknown")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		IdentifierUnknown = 5,
		[EnumMember(Value = "identifier_first")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		IdentifierFirst = 6,
		[EnumMember(Value = "identifier_second")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		IdentifierSecond = 7,
		[EnumMember(Value = "identifier_block")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		IdentifierBlock = 8,
		[EnumMember(Value = "identifier_validity")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		IdentifierValidity = 9,
		[EnumMember(Value = "identifier_collector")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		IdentifierCollector = 10,
		[EnumMember(Value = "button")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Button = 11,
		/// <summary>
		/// The member name PinCode differs from its wire string "pin", so matching serialized text
		/// must use the EnumMember value rather than the C# name.
		/// </summary>
		[EnumMember(Value = "pin")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PinCode = 12,
		[EnumMember(Value = "antipassback")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Antipassback = 13,
		[EnumMember(Value = "block_mode")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		BlockMode = 14,
		[EnumMember(Value = "guard_mode")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		GuardMode = 15,
		[EnumMember(Value = "group_passage")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		GroupPassage = 16,
		[EnumMember(Value = "group_passage_rules")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		GroupPassageRules = 17,
		[EnumMember(Value = "passage_limit")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageLimit = 18,
		[EnumMember(Value = "passage_rules")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageRules = 19,
		[EnumMember(Value = "passage_confirmation_timeout")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageConfirmationTimeout = 20,
		[EnumMember(Value = "presence_minimum")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PresenceMinimum = 21,
		[EnumMember(Value = "presence_maximum")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PresenceMaximum = 22,
		[EnumMember(Value = "exit_without_entry")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		ExitWithoutEntry = 23,
		[EnumMember(Value = "external_authorization")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		ExternalAuthorization = 24,
		[EnumMember(Value = "command")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Command = 25,
		[EnumMember(Value = "temporary")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Temporary = 26,
		[EnumMember(Value = "schedule")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Schedule = 27,
		[EnumMember(Value = "two_identifiers_mode")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		TwoIdentifiersMode = 28,
		[EnumMember(Value = "offline_mode")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		OfflineMode = 29,
		[EnumMember(Value = "guest")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		Guest = 30,
		[EnumMember(Value = "qr_code_rules")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		QrCodeRules = 31,
		[EnumMember(Value = "alcohol_level")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		AlcoholLevel = 32,
		[EnumMember(Value = "no_movement")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		NoMovement = 33,
		[EnumMember(Value = "passage_timeout")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageTimeout = 34,
		/// <summary>
		/// This is the highest value, 35; Enum.IsDefined on this type returns false for any integer
		/// above it or below 0.
		/// </summary>
		[EnumMember(Value = "passage_under_duress")]
		[TitleLocalized(typeof(TerritoryEventReasonTypeTitle))]
		PassageUnderDuress = 35
	}
}
