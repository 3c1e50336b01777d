using Brivimex.AccessPoint.Commands;
using Brivimex.AccessPoint.Events;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.AccessPoint
{
	/// <summary>
	///     Brivimex base access point API, containing Commands and Events common to all access point peripherals. Not usable as an API, only as a basis for extension.
	/// </summary>
	public abstract class AccessPointBaseAPI
	{
		/// <summary>
		/// Kept as a const so it can be used inside attribute arguments; the derived API repeats
		/// the same template in its ApiEndpoint attribute.
		/// </summary>
		public const string SignatureBase = "/access_point/{name}";
		/// <summary>
		/// Built from SignatureBase by the string conversion that EndpointSignature defines, so the
		/// two always match.
		/// </summary>
		public static readonly EndpointSignature Signature = SignatureBase;

		/// <summary>
		///     Commands resource.
		/// </summary>
		[ApiCommands]
		public abstract class Commands
		{
			/// <summary>
			/// The boolean passed to ApiArgument is true here and false for Modify; the attribute's
			/// code is not shown, so what the flag means cannot be read from this file.
			/// </summary>
			[ApiArgument(typeof(AccessPointGetArguments), true)]
			[ApiReturn(typeof(AccessPointGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [DescriptionLocalized(typeof(BaseAPITitle))]
			public const string Get = "get";

			/// <summary>
			/// Modify takes AccessPointModifyArguments with the flag set to false. The peripheral's
			/// change is reported separately through the Modified event.
			/// </summary>
			[ApiArgument(typeof(AccessPointModifyArguments), false)]
			[ApiReturn(typeof(AccessPointModifyResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [DescriptionLocalized(typeof(BaseAPITitle))]
			public const string Modify = "modify";
		}

		/// <summary>
		///     Events resource.
		/// </summary>
		[ApiEvents]
		public abstract class Events
		{
			/// <summary>
			///     Generated when the peripheral is modified.
			/// </summary>
			[ApiReturn(typeof(AccessPointModifiedEvent))]
			[TitleLocalized(typeof(BaseAPITitle))]
			[DescriptionLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Audit)]
			[EventIsVerbalized]
			public const string Modified = "modified";

			/// <summary>
			///     Generated when the configuration of the peripheral is modified.
			/// </summary>
			[ApiReturn(typeof(ConfigurationChangedEvent))]
			[TitleLocalized(typeof(BaseAPITitle))]
            [DescriptionLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Access)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalized]
			public const string ConfigurationChanged = "configuration_changed";
            

			/// <summary>
			///     Generated when a node connects to the network.
			/// </summary>
			[TitleLocalized(typeof(BaseAPITitle))]
			[DescriptionLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			[EventIsVerbalized]
			public const string Connected = "connected";

			/// <summary>
			///     Generated when a node disconnects from the network.
			/// </summary>
			[TitleLocalized(typeof(BaseAPITitle))]
			[DescriptionLocalized(typeof(BaseAPITitle))]
			[EventCategory(EventCategoryType.Access)]
			[EventCategory(EventCategoryType.Diagnostics)]
			[EventCategory(EventCategoryType.Warning)]
			[EventIsVerbalized]
			public const string Disconnected = "disconnected";
		}
	}
}
