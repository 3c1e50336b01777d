/*
 * Declares the security manager API contract as attributes on string constants: the endpoint name
 * and /manage/security path, localized title and description, eight commands with their argument
 * and return types, and three published events. The nested TitleAttribute and DescriptionAttribute
 * pass the SecurityAPITitle and SecurityAPIDescription resource classes to their localized bases,
 * and every command and event constant name matches a property in both classes. The event classes
 * reuse the Events constants in their Name attributes, so a constant's value names both the API
 * event and its payload type.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.Authorization;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Security.Commands;
using Brivimex.Segment.Service.Storage.Security.Dto;
using Brivimex.Segment.Service.Storage.Security.Events;

namespace Brivimex.Segment.Service.Storage.Security
{
	[ApiEndpoint( Name, SignatureBase ), Title, Description]
	public abstract class SecurityAPI
	{
		public const string Name = "security_manager";

		public const string SignatureBase = "/manage/security";
		/// <summary>
		/// SignatureBase stays a const because attribute arguments such as ApiEndpoint need
		/// compile-time constants; Signature converts the same path to an EndpointSignature for
		/// runtime use.
		/// </summary>
		public static readonly EndpointSignature Signature = SignatureBase;

		public class TitleAttribute : TitleLocalizedAttribute
		{
			public TitleAttribute() : base( typeof( Resources.SecurityAPITitle ) ) { }
		}
		public class DescriptionAttribute : DescriptionLocalizedAttribute
		{
			public DescriptionAttribute() : base( typeof( Resources.SecurityAPIDescription ) ) { }
		}

		[ApiCommands]
		public abstract class Commands
		{
			/// <summary>
			/// Marked isOptional, like PermissionsTemplatesList, whereas the ScopesAdd and
			/// ScopesModify arguments carry no such flag.
			/// </summary>
			[ApiArgument( typeof( ScopesListArguments ), isOptional: true )]
			[ApiReturn( typeof( ScopesListResponse ) ), Title, Description]
			public const string ScopesList = "scopes_list";

			[ApiArgument( typeof( ScopesAddArguments ) )]
			[ApiReturn( typeof( ScopesAddResponse ) ), Title, Description]
			public const string ScopesAdd = "scopes_add";

			[ApiArgument( typeof( ScopesModifyArguments ) )]
			[ApiReturn( typeof( ScopesModifyResponse ) ), Title, Description]
			public const string ScopesModify = "scopes_modify";

			/// <summary>
			/// SecuritySettingsGet and SecuritySettingsSchemaGet declare only a return type and no
			/// ApiArgument.
			/// </summary>
			[ApiReturn( typeof( SecuritySettingsGetResponse ) ), Title, Description]
			public const string SecuritySettingsGet = "security_settings_get";

			[ApiArgument( typeof( SecuritySettingsSetArguments ) )]
			[ApiReturn( typeof( SecuritySettingsSetResponse ) ), Title, Description]
			public const string SecuritySettingsSet = "security_settings_set";

			[ApiReturn( typeof( SecuritySettingsSchemaGetResponse ) ), Title, Description]
			public const string SecuritySettingsSchemaGet = "security_settings_schema_get";

			[ApiArgument( typeof( PermissionsTemplatesListArguments ), isOptional: true ), ApiReturn( typeof( PermissionsTemplatesListResponse ) ), Title, Description]
			public const string PermissionsTemplatesList = "permissions_templates_list";

			[ApiArgument( typeof( PermissionsTemplatesGetArguments ) ), ApiReturn( typeof( PermissionsTemplatesGetResponse ) ), Title, Description]
			public const string PermissionsTemplatesGet = "permissions_templates_get";
		}

		[ApiEvents]
		public static class Events
		{
			/// <summary>
			/// Each of the three events is tagged with the System category and EventIsVerbalized.
			/// </summary>
			[ApiReturn( typeof( ScopesAddedEvent ) ), EventCategory( EventCategoryType.System ), EventIsVerbalized, Title, Description]
			public const string ScopesAdded = "scopes_added";

			[ApiReturn( typeof( ScopesModifiedEvent ) ), EventCategory( EventCategoryType.System ), EventIsVerbalized, Title, Description]
			public const string ScopesModified = "scopes_modified";

			[ApiReturn( typeof( SecuritySettingsModifiedEvent ) ), EventCategory( EventCategoryType.System ), EventIsVerbalized, Title, Description]
			public const string SecuritySettingsModified = "security_settings_modified";
		}
	}
}
