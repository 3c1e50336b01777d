/*
 * Declares the department endpoint's public contract: its name, its route, its localized title and
 * description, and the wire names of its commands and events. The code runs no logic. Attributes
 * on each string constant bind a command to its argument and response types, or an event to its
 * payload type. The event payload classes also refer to the Events constants through their [Name]
 * attributes. Changing a constant's string value changes the name that callers and event consumers
 * see, while renaming the C# member breaks those [Name] references at compile time.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Department.Commands;
using Brivimex.Segment.Service.Storage.Department.Events;
using Brivimex.Segment.Service.Storage.Department.Resources;

namespace Brivimex.Segment.Service.Storage.Department
{
    [ApiEndpoint(DepartmentAPI.Name, DepartmentAPI.SignatureBase)]
    [DepartmentAPI.Title]
    [DepartmentAPI.Description]
    public abstract class DepartmentAPI
    {
        /// <summary>
        /// This is a const, like SignatureBase, because attribute arguments such as the ApiEndpoint
        /// one above must be compile-time constants.
        /// </summary>
        public const string Name = "department_manager";

        public const string SignatureBase = "/organization/department";

        /// <summary>
        /// This is static readonly rather than const because EndpointSignature is not a constant
        /// type. The string is turned into one through a conversion from string that
        /// EndpointSignature must define for this line to compile.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Inside DepartmentAPI and its nested classes, a bare [Title] resolves to this type, so
        /// those titles come from the DepartmentAPITitle resources.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(DepartmentAPITitle))
            {
            }
        }

        /// <summary>
        /// This is the counterpart of TitleAttribute: a bare [Description] in the nested classes
        /// resolves here and reads from DepartmentAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(DepartmentAPIDescription))
            {
            }
        }

        /// <summary>
        /// This class is abstract, so it cannot be instantiated; it holds one const per command
        /// name, and each constant's attributes describe that call.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// This command has no ApiArgument, takes its title from the shared BaseAPITitle
            /// resources and has no description, unlike the department-specific commands below.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// This is the only command whose ApiArgument passes true as its second argument; every
            /// other ApiArgument in this class passes false.
            /// </summary>
            [ApiArgument(typeof(DepartmentsListArguments), true)]
            [ApiReturn(typeof(DepartmentsListResponse))]
            [Title]
            [Description]
            public const string DepartmentsList = "departments_list";

            [ApiArgument(typeof(DepartmentsGetArguments), false)]
            [ApiReturn(typeof(DepartmentsGetResponse))]
            [Title]
            [Description]
            public const string DepartmentsGet = "departments_get";

            [ApiArgument(typeof(DepartmentsQueryArguments), false)]
            [ApiReturn(typeof(DepartmentsQueryResponse))]
            [Title]
            [Description]
            public const string DepartmentsQuery = "departments_query";

            [ApiArgument(typeof(DepartmentsQueryQlArguments), false)]
            [ApiReturn(typeof(DepartmentsQueryQlResponse))]
            [Title]
            [Description]
            public const string DepartmentsQueryQl = "departments_query_ql";

            [ApiArgument(typeof(DepartmentsAddArguments), false)]
            [ApiReturn(typeof(DepartmentsAddResponse))]
            [Title]
            [Description]
            public const string DepartmentsAdd = "departments_add";

            [ApiArgument(typeof(DepartmentsModifyArguments), false)]
            [ApiReturn(typeof(DepartmentsModifyResponse))]
            [Title]
            [Description]
            public const string DepartmentsModify = "departments_modify";

            [ApiArgument(typeof(DepartmentsDeleteArguments), false)]
            [ApiReturn(typeof(DepartmentsDeleteResponse))]
            [Title]
            [Description]
            public const string DepartmentsDelete = "departments_delete";

            [ApiArgument(typeof(DepartmentsDeleteAnalyzeArguments), false)]
            [ApiReturn(typeof(DepartmentsDeleteAnalyzeResponse))]
            [Title]
            [Description]
            public const string DepartmentsDeleteAnalyze = "departments_delete_analyze";

            [ApiArgument(typeof(DepartmentsGetByChildrenIdsArguments), false)]
            [ApiReturn(typeof(DepartmentsGetByChildrenIdsResponse))]
            [Title]
            [Description]
            public const string DepartmentsGetByChildrenIds = "departments_get_by_children_ids";

            [ApiArgument(typeof(DepartmentsGetByParentIdsArguments), false)]
            [ApiReturn(typeof(DepartmentsGetByParentIdsResponse))]
            [Title]
            [Description]
            public const string DepartmentsGetByParentsIds = "departments_get_by_parents_ids";

            [ApiArgument(typeof(DepartmentsActiveAccessGroupsGetArguments), false)]
            [ApiReturn(typeof(DepartmentsActiveAccessGroupsResponse))]
            [Title]
            [Description]
            public const string DepartmentsActiveAccessGroupGet = "departments_active_access_groups_get";

            /// <summary>
            /// ScopesGet and ScopesSet use the shared Entities scope argument and response types
            /// and the BaseAPITitle title rather than department-specific resources.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesGetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesGet = "scopes_get";

            [ApiArgument(typeof(EntitiesScopesSetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesSet = "scopes_set";
        }

        /// <summary>
        /// These are the event names; ApiReturn pairs each one with its payload type, and each is
        /// placed in the Organization category.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(DepartmentsAddedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Organization)]
            [EventIsVerbalized]
            public const string DepartmentsAdded = "departments_added";

            [ApiReturn(typeof(DepartmentsModifiedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Organization)]
            [EventIsVerbalized]
            public const string DepartmentsModified = "departments_modified";

            [ApiReturn(typeof(DepartmentsDeletedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Organization)]
            [EventIsVerbalized]
            public const string DepartmentsDeleted = "departments_deleted";

            /// <summary>
            /// Scope changes reuse the shared EntityScopesModifiedEvent payload and the
            /// BaseAPITitle title, and carry no department-specific description.
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Organization)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
        }
    }
}
