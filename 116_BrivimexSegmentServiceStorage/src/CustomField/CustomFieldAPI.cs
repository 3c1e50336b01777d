/*
 * Describes the custom field management endpoint to the API layer entirely through attributes and
 * string constants. The class-level attributes give its name, route and localized texts. The
 * nested Commands class lists each command name with its argument and return types, and the nested
 * Events class lists the data-change events with their payload types. Consumers refer to the
 * constants and read the attributes attached to them, so a name string and the types declared
 * beside it belong together.
 */
using Brivimex.API;
using Resources = Brivimex.Segment.Service.Storage.CustomField.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.Segment.Service.Storage.CustomField;

/// <summary>
/// The endpoint name and route given here hold the same strings as the Name and SignatureBase
/// constants below.
/// </summary>
[ApiEndpoint("custom_field_manager", "/manage/custom_field")]
[CustomFieldAPI.Title]
[CustomFieldAPI.Description]
public abstract class CustomFieldAPI
{
	/// <summary>
	/// Same value as the first ApiEndpoint argument, for code that needs the endpoint name without
	/// reading the attribute.
	/// </summary>
	public const string Name = "custom_field_manager";
	public const string SignatureBase = "/manage/custom_field";
	/// <summary>
	/// Assigning a string works through an implicit conversion from string to EndpointSignature, so
	/// the signature is built once from the route when the type is initialized.
	/// </summary>
	public static readonly EndpointSignature Signature = SignatureBase;

	/// <summary>
	/// Binds the endpoint title to the CustomFieldAPITitle resource type; inside this class and its
	/// nested classes, a bare [Title] resolves to this attribute.
	/// </summary>
	public class TitleAttribute : TitleLocalizedAttribute
	{
		public TitleAttribute() : base(typeof(Resources.CustomFieldAPITitle)) { }
	}

	/// <summary>
	/// Follows the same pattern as TitleAttribute but points at the CustomFieldAPIDescription
	/// resource; a bare [Description] in the nested classes resolves to this attribute.
	/// </summary>
	public class DescriptionAttribute : DescriptionLocalizedAttribute
	{
		public DescriptionAttribute() : base(typeof(Resources.CustomFieldAPIDescription)) { }
	}

	/// <summary>
	/// Each public const string below is a command name that callers send; ApiArgument names the
	/// request type and ApiReturn names the response type for that command.
	/// </summary>
	[ApiCommands]
	public abstract class Commands
	{
		/// <summary>
		/// This is the only command in this class without an ApiArgument, and its title comes from
		/// the shared API resources rather than the nested TitleAttribute.
		/// </summary>
		[ApiReturn(typeof(API.Commands.EntityFilterSchemaGetResponse))]
		[TitleLocalized(typeof(API.Resources.BaseAPITitle))]
		public const string FilterSchemaGet = "filter_schema_get";

		#region CustomField

		/// <summary>
		/// Only this command passes the extra true argument to ApiArgument; every other command
		/// passes just the type.
		/// </summary>
		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsListArguments), true)]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsListResponse))]
		public const string CustomFieldsList = "custom_fields_list";

		/// <summary>
		/// Because [Title] and [Description] resolve to the nested attributes, this command and
		/// those after it carry the same resource types as the endpoint itself.
		/// </summary>
		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsGetArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsGetResponse))]
		public const string CustomFieldsGet = "custom_fields_get";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsResolvedGetArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsResolvedGetResponse))]
		public const string CustomFieldsResolvedGet = "custom_fields_resolved_get";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsQueryArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsQueryResponse))]
		public const string CustomFieldsQuery = "custom_fields_query";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetGetArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetGetResponse))]
		public const string CustomFieldsSetGet = "custom_fields_set_get";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetResolvedGetArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetResolvedGetResponse))]
		public const string CustomFieldsSetResolvedGet = "custom_fields_set_resolved_get";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsAddArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsAddResponse))]
		public const string CustomFieldsAdd = "custom_fields_add";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsValidateArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsValidateResponse))]
		public const string CustomFieldsValidate = "custom_fields_validate";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsModifyArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsModifyResponse))]
		public const string CustomFieldsModify = "custom_fields_modify";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsDeleteArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsDeleteResponse))]
		public const string CustomFieldsDelete = "custom_fields_delete";

		#endregion CustomField

		#region CustomFieldSet

		/// <summary>
		/// The field set commands follow the same Query, Add, Modify and Delete naming, while the
		/// set Get and resolved Get commands are declared in the region above.
		/// </summary>
		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetQueryArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetQueryResponse))]
		public const string CustomFieldsSetQuery = "custom_fields_set_query";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetAddArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetAddResponse))]
		public const string CustomFieldsSetAdd = "custom_fields_set_add";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetModifyArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetModifyResponse))]
		public const string CustomFieldsSetModify = "custom_fields_set_modify";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetDeleteArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsSetDeleteResponse))]
		public const string CustomFieldsSetDelete = "custom_fields_set_delete";

		#endregion CustomFieldSet

		#region CustomFieldTypes

		/// <summary>
		/// This class declares no command that adds or changes field types; types can only be
		/// listed and fetched.
		/// </summary>
		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsTypesListArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsTypesListResponse))]
		public const string CustomFieldsTypesList = "custom_fields_types_list";

		[Title]
		[Description]

		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsTypesGetArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.CustomFieldsTypesGetResponse))]
		public const string CustomFieldsTypesGet = "custom_fields_types_get";

		#endregion CustomFieldTypes

		#region PhoneNumbers

		/// <summary>
		/// Phone number parsing is declared on this endpoint and is called by its string like the
		/// others, although its name does not mention custom fields.
		/// </summary>
		[Title]
		[Description]
		[ApiArgument(typeof(Segment.Service.Storage.CustomField.Commands.PhoneNumbersParseArguments))]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Commands.PhoneNumbersParseResponse))]
		public const string PhoneNumbersParse = "phone_numbers_parse";

		#endregion PhoneNumbers
	}

	/// <summary>
	/// Each constant names an event, and ApiReturn gives its payload type; all six events listed
	/// are tagged with the DataChange category and as verbalized.
	/// </summary>
	[ApiEvents]
	public abstract class Events
	{
		#region CustomField

		/// <summary>
		/// The field events are Added, Deleted and Modified, named after the add, delete and modify
		/// commands above.
		/// </summary>
		[Title]
		[Description]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Events.CustomFieldsAddedEvent))]
		[EventCategory(EventCategoryType.DataChange)]
		[EventIsVerbalized]
		public const string CustomFieldsAdded = "custom_fields_added";

		[Title]
		[Description]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Events.CustomFieldsDeletedEvent))]
		[EventCategory(EventCategoryType.DataChange)]
		[EventIsVerbalized]
		public const string CustomFieldsDeleted = "custom_fields_deleted";

		[Title]
		[Description]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Events.CustomFieldsModifiedEvent))]
		[EventCategory(EventCategoryType.DataChange)]
		[EventIsVerbalized]
		public const string CustomFieldsModified = "custom_fields_modified";


		#endregion

		#region CustomFieldSet

		/// <summary>
		/// The set events mirror the field events one for one, with the same category and
		/// verbalized tag.
		/// </summary>
		[Title]
		[Description]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Events.CustomFieldsSetAddedEvent))]
		[EventCategory(EventCategoryType.DataChange)]
		[EventIsVerbalized]
		public const string CustomFieldsSetAdded = "custom_fields_set_added";

		[Title]
		[Description]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Events.CustomFieldsSetModifiedEvent))]
		[EventCategory(EventCategoryType.DataChange)]
		[EventIsVerbalized]
		public const string CustomFieldsSetModified = "custom_fields_set_modified";

		[Title]
		[Description]
		[ApiReturn(typeof(Segment.Service.Storage.CustomField.Events.CustomFieldsSetDeletedEvent))]
		[EventCategory(EventCategoryType.DataChange)]
		[EventIsVerbalized]
		public const string CustomFieldsSetDeleted = "custom_fields_set_deleted";

		#endregion

	}
}
