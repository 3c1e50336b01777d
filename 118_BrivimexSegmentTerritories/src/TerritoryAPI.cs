/*
 * Declares the per-territory API and its event payload. Endpoints follow "/territory/{name}", with
 * one rules command, one state query returning TerritoryState, and four entry and exit events,
 * each either allowed or denied, that all carry a TerritoryEvent. TerritoryEvent lists the access
 * points, identifiers and reason types involved, and it exposes its event type as an enum view
 * over a string name.
 */
using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Segment.Territories.Resources;
using Brivimex.Segment.Territories.States;
using System;
using System.Collections.Generic;

namespace Brivimex.Segment.Territories
{
	[ApiEndpoint(TerritoryAPI.Name,
		endpointSignature: TerritoryAPI.SignatureBase)]
	[TerritoryAPI.Title]
	[TerritoryAPI.Description]
	public abstract class TerritoryAPI
	{
		public static readonly EndpointSignature Signature = TerritoryAPI.SignatureBase;

		public class TitleAttribute : TitleLocalizedAttribute
		{ public TitleAttribute() : base(typeof(TerritoryAPITitle)) { } }

		public class DescriptionAttribute : DescriptionLocalizedAttribute
		{ public DescriptionAttribute() : base(typeof(TerritoryAPIDescription)) { } }

		public const string Name = "territory";
		/// <summary>
		/// The "{name}" placeholder makes the signature a template rather than one fixed endpoint.
		/// </summary>
		public const string SignatureBase = "/" + Name + "/{name}";

		[ApiCommands]
		public abstract class Commands
		{
			/// <summary>
			/// Declares no argument or return type, unlike the state query and the events.
			/// </summary>
			[Title]
			[Description]
			public const string RulesSet = "territory_rules_set";
		}

		[ApiStates]
		public abstract class States
		{
			/// <summary>
			/// Its title comes from the shared base API resources rather than from this API's own.
			/// </summary>
			[ApiReturn(typeof(TerritoryState))]
			[TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
			public const string State = "state";
		}

		[ApiEvents]
		public abstract class Events
		{
			[ApiReturn(typeof(TerritoryEvent))]
			[Title]
			[Description]
			[EventCategory(EventCategoryType.Information)]
			[EventCategory(EventCategoryType.Administration)]
			[Event.Verbalized.EventIsVerbalized]
			public const string Entry = "territory_entry";

			/// <summary>
			/// Denied events carry the Security category, where allowed ones carry Administration.
			/// </summary>
			[ApiReturn(typeof(TerritoryEvent))]
			[Title]
			[Description]
			[EventCategory(EventCategoryType.Information)]
			[EventCategory(EventCategoryType.Security)]
			[Event.Verbalized.EventIsVerbalized]
			public const string EntryDenied = "territory_entry_denied";

			[ApiReturn(typeof(TerritoryEvent))]
			[Title]
			[Description]
			[EventCategory(EventCategoryType.Information)]
			[EventCategory(EventCategoryType.Administration)]
			[Event.Verbalized.EventIsVerbalized]
			public const string Exit = "territory_exit";

			[ApiReturn(typeof(TerritoryEvent))]
			[Title]
			[Description]
			[EventCategory(EventCategoryType.Information)]
			[EventCategory(EventCategoryType.Security)]
			[Event.Verbalized.EventIsVerbalized]
			public const string ExitDenied = "territory_exit_denied";
		}
	}

	public class TerritoryEvent : ITypeNamed
	{
		[JsonProperty(PropertyName = "access_point_signatures")]
		public HashSet<EndpointSignature> AccessPointSignatures { get; set; } = new HashSet<EndpointSignature>();

		[JsonProperty(PropertyName = "identifiers")]
		public List<AccessControl.Identifier> Identifiers { get; set; } = new List<AccessControl.Identifier>();

		[JsonIgnore]
		public TerritoryEventType Type { get => TypeName?.ToEnum<TerritoryEventType>() ?? default; set => TypeName = value.ToSerializationString(); }

		[JsonProperty(PropertyName = "territory_id")]
		[JsonRequired]
		public string TerritoryID { get; set; }

		[JsonIgnore]
		public string TypeName { get; set; }

		[JsonProperty(PropertyName = "reasons")]
		public HashSet<TerritoryEventReasonType> Reasons { get; set; } = new HashSet<TerritoryEventReasonType>();
	}
}
