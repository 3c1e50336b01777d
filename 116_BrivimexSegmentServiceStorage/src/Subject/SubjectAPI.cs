/*
 * Declares the subject endpoint's public contract as metadata only: a name and path, the commands
 * it accepts and the events it raises. Each command or event is a string constant that attributes
 * pair with its argument, response or event payload type and its localized title text. The class
 * is abstract with a protected constructor, and its nested Commands and Events classes hold only
 * constants, so nothing here executes. The argument types of SubjectsAdd and SubjectsModify are
 * the ones checked by the validators in the Validation folder of this namespace.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Subject.Commands;
using Brivimex.Segment.Service.Storage.Subject.Events;
using Brivimex.Segment.Service.Storage.Subject.Resources;

namespace Brivimex.Segment.Service.Storage.Subject {
    /// <summary>
    /// ApiEndpoint receives the two constants declared below, so changing their values changes what
    /// it is given. Title and Description are the nested attribute classes, qualified here because
    /// this line sits outside the class body.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [SubjectAPI.Title]
    [SubjectAPI.Description]
    public abstract class SubjectAPI {
        /// <summary>
        /// Endpoint name passed to ApiEndpoint. Being a const, its value is compiled into every
        /// assembly that references it, so those assemblies must be rebuilt if it changes.
        /// </summary>
        public const string Name = "subject_manager";
        /// <summary>
        /// Path prefix of the endpoint and the source value for Signature below.
        /// </summary>
        public const string SignatureBase = "/organization/subject";
        /// <summary>
        /// Built from SignatureBase through an implicit conversion from string to
        /// EndpointSignature. Because it is static readonly rather than const, it is created once,
        /// when the type is first used.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// A protected parameterless constructor lets only derived types instantiate the class,
        /// which otherwise just holds constants and nested types.
        /// </summary>
        protected SubjectAPI() {}

        /// <summary>
        /// Points the endpoint title at the SubjectAPITitle resource type through the localized
        /// base attribute. It takes no constructor arguments, so it can be applied as a bare
        /// attribute.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute {
            public TitleAttribute() : base(typeof(SubjectAPITitle)) { }
        }

        /// <summary>
        /// Same pattern as TitleAttribute, pointing the description at the SubjectAPIDescription
        /// resource type.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute {
            public DescriptionAttribute() : base(typeof(SubjectAPIDescription)) { }
        }

        /// <summary>
        /// Each public const in this class names one command, and the string value is the command
        /// name. ApiArgument gives its argument type, ApiReturn its response type, and the title
        /// attributes its display text, so a new command is one more constant carrying that set of
        /// attributes.
        /// </summary>
        [ApiCommands]
        public abstract class Commands {
#region Basic Commands

            /// <summary>
            /// Carries no ApiArgument attribute, unlike the other commands. It also uses the shared
            /// BaseAPITitle resources and the generic EntityFilterSchemaGetResponse instead of
            /// subject-specific types.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// Returns the subjects list.
            /// </summary>
            [ApiArgument(typeof(SubjectsListArguments), true)]
            [ApiReturn(typeof(SubjectsListResponse))]
            [Title, Description]
            public const string SubjectsList = "subjects_list";

            /// <summary>
            /// Returns specified subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsGetArguments))]
            [ApiReturn(typeof(SubjectsGetResponse))]
            [Title, Description]
            public const string SubjectsGet = "subjects_get";

            /// <summary>
            /// Returns specified subjects included deleted subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsGetWithDeletedArguments))]
            [ApiReturn(typeof(SubjectsGetWithDeletedResponse))]
            [Title, Description]
            public const string SubjectsGetWithDeleted = "$subjects_get_with_deleted";

            /// <summary>
            /// Query subjects with criteria.
            /// </summary>
            [ApiArgument(typeof(SubjectsQueryArguments))]
            [ApiReturn(typeof(SubjectsQueryResponse))]
            [Title, Description]
            public const string SubjectsQuery = "subjects_query";

            /// <summary>
            /// Query subjects with query in query language (QL).
            /// </summary>
            [ApiArgument(typeof(SubjectsQueryQlArguments))]
            [ApiReturn(typeof(SubjectsQueryQlResponse))]
            [Title, Description]
            public const string SubjectsQueryQl = "subjects_query_ql";

            /// <summary>
            /// This lookup and the two after it carry no summary comment. Their argument and
            /// response types are the only statement of their contract, following the same
            /// Subjects…Arguments and Subjects…Response pairing as the documented commands.
            /// </summary>
            [ApiArgument(typeof(SubjectsGetByTypesIdsArguments))]
            [ApiReturn(typeof(SubjectsGetByTypesIdsResponse))]
            [Title, Description]
            public const string SubjectsGetByTypesIds = "subjects_get_by_types_ids";

            [ApiArgument(typeof(SubjectsGetByDepartmentsIdsArguments))]
            [ApiReturn(typeof(SubjectsGetByDepartmentsIdsResponse))]
            [Title, Description]
            public const string SubjectsGetByDepartmentsIds = "subjects_get_by_departments_ids";

            [ApiArgument(typeof(SubjectsGetByIdentifiersCodesArguments))]
            [ApiReturn(typeof(SubjectsGetByIdentifiersCodesResponse))]
            [Title, Description]
            public const string SubjectsGetByIdentifiersCodes = "subjects_get_by_identifiers_codes";


            /// <summary>
            /// Adds subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsAddArguments))]
            [ApiReturn(typeof(SubjectsAddResponse))]
            [Title, Description]
            public const string SubjectsAdd = "subjects_add";

            /// <summary>
            /// Modifies properties of specified subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsModifyArguments))]
            [ApiReturn(typeof(SubjectsModifyResponse))]
            [Title, Description]
            public const string SubjectsModify = "subjects_modify";

            /// <summary>
            /// Deletes specified subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsDeleteArguments))]
            [ApiReturn(typeof(SubjectsDeleteResponse))]
            [Title, Description]
            public const string SubjectsDelete = "subjects_delete";
#endregion


#region Scopes Commands

            /// <summary>
            /// The scopes commands use generic entity types and the shared BaseAPITitle rather than
            /// subject-specific classes, the same as FilterSchemaGet.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesGetArguments))]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesGet = "scopes_get";

            /// <summary>
            /// Setter counterpart of ScopesGet. The ScopesModified event below follows the same
            /// generic entity pattern for its payload.
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesSetArguments))]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string ScopesSet = "scopes_set";

#endregion

#region Blocking Commands

            /// <summary>
            /// Blocks specified subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsBlockArguments))]
            [ApiReturn(typeof(SubjectsBlockResponse))]
            [Title, Description]
            public const string SubjectsBlock = "subjects_block";


            /// <summary>
            /// Unblocks specified subjects.
            /// </summary>
            [ApiArgument(typeof(SubjectsUnblockArguments))]
            [ApiReturn(typeof(SubjectsUnblockResponse))]
            [Title, Description]
            public const string SubjectsUnblock = "subjects_unblock";

            /// <summary>
            /// Blocks subjects of specified departments.
            /// </summary>
            [ApiArgument(typeof(SubjectsBlockByDepartmentsIdsArguments))]
            [ApiReturn(typeof(SubjectsBlockByDepartmentsIdsResponse))]
            [Title, Description]
            public const string SubjectsBlockByDepartmentsIds = "subjects_block_by_departments_ids";


            /// <summary>
            /// Unblocks subjects of specified departments.
            /// </summary>
            [ApiArgument(typeof(SubjectsUnblockByDepartmentsIdsArguments))]
            [ApiReturn(typeof(SubjectsUnblockByDepartmentsIdsResponse))]
            [Title, Description]
            public const string SubjectsUnblockByDepartmentsIds = "subjects_unblock_by_departments_ids";

#endregion


#region Identifiers Commands

            /// <summary>
            /// Returns identifiers for specified subject id.
            /// </summary>
            [ApiArgument(typeof(SubjectsIdentifiersGetArguments))]
            [ApiReturn(typeof(SubjectsIdentifiersGetResponse))]
            [Title, Description]
            public const string SubjectsIdentifiersGet = "subjects_identifiers_get";


            /// <summary>
            /// Adds identifiers with specified subject ids.
            /// </summary>
            [ApiArgument(typeof(SubjectsIdentifiersAddArguments))]
            [ApiReturn(typeof(SubjectsIdentifiersAddResponse))]
            [Title, Description]
            public const string SubjectsIdentifiersAdd = "subjects_identifiers_add";



            /// <summary>
            /// Delete identifiers for specified subject id.
            /// </summary>
            [ApiArgument(typeof(SubjectsIdentifiersDeleteArguments))]
            [ApiReturn(typeof(SubjectsIdentifiersDeleteResponse))]
            [Title, Description]
            public const string SubjectsIdentifiersDelete = "subjects_identifiers_delete";


            /// <summary>
            /// Has its own argument type but returns the same SubjectsIdentifiersDeleteResponse as
            /// SubjectsIdentifiersDelete, so changing that response type affects both commands.
            /// </summary>
            [ApiArgument(typeof(SubjectsIdentifiersDeleteByKeysArguments))]
            [ApiReturn(typeof(SubjectsIdentifiersDeleteResponse))]
            [Title, Description]
            public const string SubjectsIdentifiersByKeysDelete = "subjects_identifiers_by_keys_delete";

#endregion

#region Photo Commands
            /// <summary>
            /// The get and set commands for the primary photo each have separate argument and
            /// response types, so each side's payload can change without touching the other.
            /// </summary>
            [ApiArgument(typeof(SubjectsPrimaryPhotoGetArguments))]
            [ApiReturn(typeof(SubjectsPrimaryPhotoGetResponse))]
            [Title, Description]
            public const string SubjectsPrimaryPhotoGet = "subjects_primary_photo_get";

            [ApiArgument(typeof(SubjectsPrimaryPhotoSetArguments))]
            [ApiReturn(typeof(SubjectsPrimaryPhotoSetResponse))]
            [Title, Description]
            public const string SubjectsPrimaryPhotoSet = "subjects_primary_photo_set";

#endregion

            /// <summary>
            /// Sits outside every region. Its response type, SubjectsActiveAccessGroupsResponse,
            /// drops the "Get" that appears in its argument type's name.
            /// </summary>
            [ApiArgument(typeof(SubjectsActiveAccessGroupsGetArguments))]
            [ApiReturn(typeof(SubjectsActiveAccessGroupsResponse))]
            [Title, Description]
            public const string SubjectsActiveAccessGroupsGet = "subjects_active_access_groups_get";


            /// <summary>
            /// Query subjects with access on territories.
            /// </summary>
            [ApiArgument(typeof(SubjectsByAccessOnTerritoriesQueryArguments))]
            [ApiReturn(typeof(SubjectsByAccessOnTerritoriesQueryResponse))]
            [Title, Description]
            public const string SubjectsByAccessOnTerritoriesQuery = "subjects_by_access_on_territories_query";
        }

        /// <summary>
        /// Each public const names an event, and ApiReturn gives its payload type. Every event in
        /// this class is marked with the Configuration category and with EventIsVerbalized, so a
        /// new event should carry the same attribute set.
        /// </summary>
        [ApiEvents]
        public abstract class Events {
            /// <summary>
            /// Indicates that subject was added.
            /// </summary>
            [ApiReturn(typeof(SubjectsAddedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsAdded = "subjects_added";

            /// <summary>
            /// Indicates that subject was modified.
            /// </summary>
            [ApiReturn(typeof(SubjectsModifiedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsModified = "subjects_modified";


            /// <summary>
            /// Indicates that subject was deleted.
            /// </summary>
            [ApiReturn(typeof(SubjectsDeletedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsDeleted = "subjects_deleted";

            /// <summary>
            /// Indicates that identifiers for specifyed object id was added.
            /// </summary>
            [ApiReturn(typeof(SubjectsIdentifiersAddedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsIdentifiersAdded = "subjects_identifiers_added";


            /// <summary>
            /// Indicates that identifiers for specifyed object id was removed.
            /// </summary>
            [ApiReturn(typeof(SubjectsIdentifiersDeletedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsIdentifiersDeleted = "subjects_identifiers_deleted";

            /// <summary>
            /// Indicates that subject was blocked.
            /// </summary>
            [ApiReturn(typeof(SubjectsBlockedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsBlocked = "subjects_blocked";

            /// <summary>
            /// Indicates that subject was unblocked.
            /// </summary>
            [ApiReturn(typeof(SubjectsUnblockedEvent))]
            [Title, Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string SubjectsUnblocked = "subjects_unblocked";

            /// <summary>
            /// Uses the generic EntityScopesModifiedEvent payload and BaseAPITitle, like the scopes
            /// commands. It is the only event here without Title and Description.
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
        }
    }
}
