/*
 * Declares the subject type endpoint purely as metadata: the outer and nested classes are
 * abstract, hold no logic and only carry constant names decorated with attributes. The endpoint
 * attribute pairs the name with the base signature. The Commands class links each command name to
 * its argument and return types, and the Events class links each event name to its payload type.
 * Titles and descriptions come from localized resource types supplied through the two nested
 * attribute classes.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.SubjectType.Commands;
using Brivimex.Segment.Service.Storage.SubjectType.Events;
using Brivimex.Segment.Service.Storage.SubjectType.Resources;

namespace Brivimex.Segment.Service.Storage.SubjectType;

[ApiEndpoint(SubjectTypeAPI.Name, SubjectTypeAPI.SignatureBase)]
[SubjectTypeAPI.Title, SubjectTypeAPI.Description]
public abstract class SubjectTypeAPI
{
    public const string Name        = "subject_type_manager";
    public const string SignatureBase = "/organization/subject_type";
    /// <summary>
    /// Built from SignatureBase through EndpointSignature's conversion from string; it is static
    /// readonly because only the string forms can be constants usable as attribute arguments.
    /// </summary>
    public static readonly EndpointSignature Signature = SignatureBase;

    /// <summary>
    /// Passes SubjectTypeAPITitle to the localized base; inside the nested classes a bare [Title]
    /// resolves here by enclosing-class lookup.
    /// </summary>
    public class TitleAttribute : TitleLocalizedAttribute
    {
        public TitleAttribute () : base(typeof(SubjectTypeAPITitle))
        { }
    }

    /// <summary>
    /// Same pattern with SubjectTypeAPIDescription, used by each bare [Description] below.
    /// </summary>
    public class DescriptionAttribute : DescriptionLocalizedAttribute
    {
        public DescriptionAttribute () : base(typeof(SubjectTypeAPIDescription))
        { }
    }

    [ApiCommands]
    public abstract class Commands
    {
        /// <summary>
        /// The only command without an argument type or description; its title uses BaseAPITitle
        /// instead of this endpoint's resource.
        /// </summary>
        [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
        [TitleLocalized(typeof(BaseAPITitle))]
        public const string FilterSchemaGet = "filter_schema_get";

        /// <summary>
        /// The only command whose argument type is marked optional.
        /// </summary>
        [ApiArgument(typeof(SubjectTypesListArguments), isOptional: true)]
        [ApiReturn(typeof(SubjectTypesListResponse))]
        [Title] [Description]
        public const string SubjectTypesList = "subject_types_list";

        [ApiArgument(typeof(SubjectTypesGetArguments))]
        [ApiReturn(typeof(SubjectTypesGetResponse))]
        [Title] [Description]
        public const string SubjectTypesGet = "subject_types_get";

        [ApiArgument(typeof(SubjectTypesQueryArguments))]
        [ApiReturn(typeof(SubjectTypesQueryResponse))]
        [Title] [Description] 
        public const string SubjectTypesQuery = "subject_types_query";

        [ApiArgument(typeof(SubjectTypesQueryQlArguments))]
        [ApiReturn(typeof(SubjectTypesQueryQlResponse))]
        [Title] [Description] 
        public const string SubjectTypesQueryQl = "subject_types_query_ql";

        [ApiArgument(typeof(SubjectTypesAddArguments))]
        [ApiReturn(typeof(SubjectTypesAddResponse))]
        [Title] [Description]
        public const string SubjectTypesAdd = "subject_types_add";

        [ApiArgument(typeof(SubjectTypesModifyArguments))]
        [ApiReturn(typeof(SubjectTypesModifyResponse))]
        [Title] [Description]
        public const string SubjectTypesModify = "subject_types_modify";

        [ApiArgument(typeof(SubjectTypesDeleteArguments))]
        [ApiReturn(typeof(SubjectTypesDeleteResponse))]
        [Title] [Description]
        public const string SubjectTypesDelete = "subject_types_delete";

        [ApiArgument(typeof(SubjectTypesOrderSetArguments))]
        [ApiReturn(typeof(SubjectTypesOrderSetResponse))]
        [Title] [Description]
        public const string SubjectTypesOrderSet = "subject_types_order_set";
    }

    /// <summary>
    /// Every event below has the Update category and the verbalized marker.
    /// </summary>
    [ApiEvents]
    public abstract class Events
    {
        [ApiReturn(typeof(SubjectTypesAddedEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.Update)]
        [EventIsVerbalized]
        public const string SubjectTypesAdded = "subject_types_added";

        [ApiReturn(typeof(SubjectTypesModifiedEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.Update)]
        [EventIsVerbalized]
        public const string SubjectTypesModified = "subject_types_modified";

        [ApiReturn(typeof(SubjectTypesDeletedEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.Update)]
        [EventIsVerbalized]
        public const string SubjectTypesDeleted = "subject_types_deleted";

        [ApiReturn(typeof(SubjectTypesOrderModifiedEvent))]
        [Title] [Description]
        [EventCategory(EventCategoryType.Update)]
        [EventIsVerbalized]
        public const string SubjectTypesOrderModified = "subject_types_order_modified";
    }
}
