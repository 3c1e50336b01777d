/*
 * Declares the worktime modification endpoint as metadata alone: an abstract class holds the
 * endpoint name and base path, and nested classes hold each command and event name as a string
 * constant. Attributes on each constant pair that name with its argument and return types, so
 * whatever reads these attributes can route and describe each call. No logic runs here; every
 * member is a constant, a static field or a nested type.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.WorktimeModification.Commands;
using Brivimex.Segment.Service.Storage.WorktimeModification.Events;
using Brivimex.Segment.Service.Storage.WorktimeModification.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Brivimex.Segment.Service.Storage.WorktimeModification
{
    /// <summary>
    /// Name and SignatureBase feed this attribute, and attribute arguments must be compile-time
    /// constants, which is why both are const rather than static readonly.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [WorktimeModificationAPI.Title]
    [WorktimeModificationAPI.Description]
    public abstract class WorktimeModificationAPI
    {
        public const string Name = "worktime_modification_manager";
        public const string SignatureBase = "/organization/worktime_modification";
        /// <summary>
        /// Built from SignatureBase through a conversion from string to EndpointSignature, so
        /// changing the base path changes both the attribute and this value together.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Points the endpoint's localized title at the WorktimeModificationAPITitle resource type;
        /// the parameterless constructor lets it be applied as a bare attribute.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(WorktimeModificationAPITitle)) { }
        }

        /// <summary>
        /// Does the same for the description, using the WorktimeModificationAPIDescription resource
        /// type.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(WorktimeModificationAPIDescription)) { }
        }

        /// <summary>
        /// Each constant is a command name sent to the endpoint, and its ApiArgument and ApiReturn
        /// attributes name the request and response types. Callers that send the string must change
        /// along with the constant.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Unlike the other commands, it has no ApiArgument and uses the shared BaseAPITitle
            /// resource instead of the nested Title and Description attributes.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// By C# name lookup through the enclosing class, the bare Title and Description here
            /// resolve to the nested TitleAttribute and DescriptionAttribute. The second
            /// ApiArgument argument is true only on this list command.
            /// </summary>
            [ApiArgument(typeof(WorktimeModificationsListArguments), true)]
            [ApiReturn(typeof(WorktimeModificationsListResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsList = "worktime_modifications_list";


            [ApiArgument(typeof(WorktimeModificationsGetArguments), false)]
            [ApiReturn(typeof(WorktimeModificationsGetResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsGet = "worktime_modifications_get";

            [ApiArgument(typeof(WorktimeModificationsQueryArguments), false)]
            [ApiReturn(typeof(WorktimeModificationsQueryResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsQuery = "worktime_modifications_query";

            [ApiArgument(typeof(WorktimeModificationsQueryQlArguments), false)]
            [ApiReturn(typeof(WorktimeModificationsQueryQlResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsQueryQl = "worktime_modifications_query_ql";


            [ApiArgument(typeof(WorktimeModificationsAddArguments), false)]
            [ApiReturn(typeof(WorktimeModificationsAddResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsAdd = "worktime_modifications_add";

            [ApiArgument(typeof(WorktimeModificationsModifyArguments), false)]
            [ApiReturn(typeof(WorktimeModificationsModifyResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsModify = "worktime_modifications_modify";

            [ApiArgument(typeof(WorktimeModificationsDeleteArguments), false)]
            [ApiReturn(typeof(WorktimeModificationsDeleteResponse))]
            [Title]
            [Description]
            public const string WorktimeModificationsDelete = "worktime_modifications_delete";
        }

        [ApiEvents]
        [SuppressMessage("ReSharper", "UnusedMember.Global")]
        public abstract class Events
        {
            [Title]
            [Description]
            [ApiReturn(typeof(WorktimeModificationsAddedEvent))]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string WorktimeModificationsAdded = "worktime_modifications_added";

            [Title]
            [Description]
            [ApiReturn(typeof(WorktimeModificationsModifiedEvent))]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string WorktimeModificationsModified = "worktime_modifications_modified";

            [Title]
            [Description]
            [ApiReturn(typeof(WorktimeModificationsDeletedEvent))]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string WorktimeModificationsDeleted = "worktime_modifications_deleted";
        }
    }
}
