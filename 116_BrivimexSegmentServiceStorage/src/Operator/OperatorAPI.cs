/*
 * Declares the operator_manager endpoint, rooted at /manage/operator, as a set of string constants
 * that carry metadata attributes: commands name their argument and return types, and events name
 * their data type and categories. The constants have no behaviour of their own; what they expose
 * is the attribute metadata, and the abstract classes serve only as holders. The ApiEndpoint
 * attribute repeats the literal "operator_manager" instead of using Name, so both must change
 * together. Because every value is const, assemblies that reference these members embed the
 * strings at compile time and must be rebuilt when a value changes.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Resources;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Operator.Commands;
using Brivimex.Segment.Service.Storage.Operator.Events;
using Brivimex.Segment.Service.Storage.Operator.Resources;

namespace Brivimex.Segment.Service.Storage.Operator
{
    /// <summary>
    /// Operator API.
    /// </summary>
    [ApiEndpoint("operator_manager", SignatureBase)]
    [OperatorAPI.Title]
    [OperatorAPI.Description]
    public abstract class OperatorAPI
    {
        /// <summary>
        /// API endpoint name.
        /// </summary>
        public const string Name = "operator_manager";

        /// <summary>
        /// API endpoint signature.
        /// </summary>
        public const string SignatureBase = "/manage/operator";

        /// <summary>
        /// Endpoint signature.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        /// <summary>
        /// Title localized.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Fixes the resource type to OperatorAPITitle so the attribute can be applied without
            /// arguments. Inside Commands and Events, C# name lookup searches the enclosing
            /// OperatorAPI before any imported namespace, so every bare [Title] on those members
            /// resolves to this nested type.
            /// </summary>
            public TitleAttribute() : base(typeof(OperatorAPITitle))
            {

            }
        }

        /// <summary>
        /// Description localized.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>
            /// Follows the same pattern for descriptions, bound to OperatorAPIDescription; by the
            /// same lookup rule, the bare [Description] on nested members resolves to this type.
            /// </summary>
            public DescriptionAttribute() : base(typeof(OperatorAPIDescription))
            {

            }
        }

        /// <summary>
        /// API commands.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// FilterSchemaGet, ScopesGet and ScopesSet take their title from BaseAPITitle instead
            /// of OperatorAPITitle and have no Description. FilterSchemaGet also declares no
            /// ApiArgument, only its EntityFilterSchemaGetResponse return type.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// OperatorsList is the only command whose ApiArgument passes true as the second
            /// argument; every other command that declares an argument type passes false.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsListArguments), true)]
            [ApiReturn(typeof(OperatorsListResponse))]
            public const string OperatorsList = "operators_list";

            /// <summary>
            /// The string value, not the C# identifier, is the command's name, so renaming the
            /// constant leaves that name unchanged, while editing the string changes it for
            /// everything built against it.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsGetArguments), false)]
            [ApiReturn(typeof(OperatorsGetResponse))]
            public const string OperatorsGet = "operators_get";

            /// <summary>
            /// OperatorsQuery and OperatorsQueryQl are separate commands with their own argument
            /// and response types, so a change to one contract does not carry over to the other.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsQueryArguments), false)]
            [ApiReturn(typeof(OperatorsQueryResponse))]
            public const string OperatorsQuery = "operators_query";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsQueryQlArguments), false)]
            [ApiReturn(typeof(OperatorsQueryQlResponse))]
            public const string OperatorsQueryQl = "operators_query_ql";

            /// <summary>
            /// The add, modify, delete and validate commands each pair a dedicated Arguments type
            /// with a matching Response type; keep that pairing when adding a command, because the
            /// attributes are the only place the link is declared.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsAddArguments), false)]
            [ApiReturn(typeof(OperatorsAddResponse))]
            public const string OperatorsAdd = "operators_add";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsModifyArguments), false)]
            [ApiReturn(typeof(OperatorsModifyResponse))]
            public const string OperatorsModify = "operators_modify";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsDeleteArguments), false)]
            [ApiReturn(typeof(OperatorsDeleteResponse))]
            public const string OperatorsDelete = "operators_delete";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsValidateArguments), false)]
            [ApiReturn(typeof(OperatorsValidateResponse))]
            public const string OperatorsValidate = "operators_validate";

            /// <summary>
            /// The scope commands use the shared EntitiesScopes argument and response types rather
            /// than operator-specific ones, and both take their title from BaseAPITitle.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiArgument(typeof(EntitiesScopesGetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            public const string ScopesGet = "scopes_get";

            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiArgument(typeof(EntitiesScopesSetArguments), false)]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            public const string ScopesSet = "scopes_set";

            /// <summary>
            /// The password reset, block and unblock commands follow the same Title, Description,
            /// argument and return pattern as the other operators_* commands.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsPasswordResetArguments), false)]
            [ApiReturn(typeof(OperatorsPasswordResetResponse))]
            public const string OperatorsPasswordReset = "operators_password_reset";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsBlockArguments), false)]
            [ApiReturn(typeof(OperatorsBlockResponse))]
            public const string OperatorsBlock = "operators_block";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsUnblockArguments), false)]
            [ApiReturn(typeof(OperatorsUnblockResponse))]
            public const string OperatorsUnblock = "operators_unblock";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsSettingsGetArguments), false)]
            [ApiReturn(typeof(OperatorsSettingsGetResponse))]
            public const string OperatorsSettingsGet = "operators_settings_get";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorsSettingsSetArguments), false)]
            [ApiReturn(typeof(OperatorsSettingsSetResponse))]
            public const string OperatorsSettingsSet = "operators_settings_set";

            /// <summary>
            /// Besides FilterSchemaGet, OperatorCurrentGet and OperatorCurrentLogout are the only
            /// commands that declare no ApiArgument, just a return type.
            /// </summary>
            [Title]
            [Description]
            [ApiReturn(typeof(OperatorCurrentGetResponse))]
            public const string OperatorCurrentGet = "operator_current_get";

            [Title]
            [Description]
            [ApiReturn(typeof(OperatorCurrentLogoutResponse))]
            public const string OperatorCurrentLogout = "operator_current_logout";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorCurrentPasswordSetArguments), false)]
            [ApiReturn(typeof(OperatorCurrentPasswordSetResponse))]
            public const string OperatorCurrentPasswordSet = "operator_current_password_set";

            /// <summary>
            /// The operator_current_settings_* commands use argument and response types separate
            /// from operators_settings_get and operators_settings_set. Only this operator_current
            /// group has a keys_get command and a delete command.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(OperatorCurrentSettingsKeysGetArguments), false)]
            [ApiReturn(typeof(OperatorCurrentSettingsKeysGetResponse))]
            public const string OperatorCurrentSettingsKeysGet = "operator_current_settings_keys_get";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorCurrentSettingsGetArguments), false)]
            [ApiReturn(typeof(OperatorCurrentSettingsGetResponse))]
            public const string OperatorCurrentSettingsGet = "operator_current_settings_get";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorCurrentSettingsSetArguments), false)]
            [ApiReturn(typeof(OperatorCurrentSettingsSetResponse))]
            public const string OperatorCurrentSettingsSet = "operator_current_settings_set";

            [Title]
            [Description]
            [ApiArgument(typeof(OperatorCurrentSettingsDeleteArguments), false)]
            [ApiReturn(typeof(OperatorCurrentSettingsDeleteResponse))]
            public const string OperatorCurrentSettingsDelete = "operator_current_settings_delete";
        }

        /// <summary>
        /// API events.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Every event constant carries EventCategory SegmentData and EventIsVerbalized. In
            /// this class, ApiReturn names the data type attached to the event rather than a
            /// command response.
            /// </summary>
            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsAddedEvent))]
            public const string OperatorsAdded = "operators_added";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsModifiedEvent))]
            public const string OperatorsModified = "operators_modified";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsDeletedEvent))]
            public const string OperatorsDeleted = "operators_deleted";

            /// <summary>
            /// ScopesModified, like the scope commands, takes its title from BaseAPITitle and has
            /// no Description. It uses the shared EntityScopesModifiedEvent type rather than an
            /// operator-specific one.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle))]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            public const string ScopesModified = "scopes_modified";

            /// <summary>
            /// OperatorCurrentPasswordModified uses the operator_current prefix, matching the
            /// operator_current_password_set command, whereas the password reset event below uses
            /// the operators prefix.
            /// </summary>
            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorCurrentPasswordModifiedEvent))]
            public const string OperatorCurrentPasswordModified = "operator_current_password_modified";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsPasswordResettedEvent))]
            public const string OperatorsPasswordResetted = "operators_password_resetted";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsBlockedEvent))]
            public const string OperatorsBlocked = "operators_blocked";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsUnblockedEvent))]
            public const string OperatorsUnblocked = "operators_unblocked";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsSettingsModifiedEvent))]
            public const string OperatorsSettingsModified = "operators_settings_modified";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorsSettingsDeletedEvent))]
            public const string OperatorsSettingsDeleted = "operators_settings_deleted";

            /// <summary>
            /// OperatorConnected and OperatorDisconnected have no corresponding command constant in
            /// Commands; they are declared with the SegmentData category only.
            /// </summary>
            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorConnectedEvent))]
            public const string OperatorConnected = "operator_connected";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorDisconnectedEvent))]
            public const string OperatorDisconnected = "operator_disconnected";

            /// <summary>
            /// OperatorTemporarilyBlocked and OperatorDisabled are the only events with a second
            /// EventCategory, AccessManager. Applying EventCategory twice compiles only if the
            /// attribute allows multiple use.
            /// </summary>
            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventCategory(EventCategoryType.AccessManager)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorTemporarilyBlockedEvent))]
            public const string OperatorTemporarilyBlocked = "operator_temporarily_blocked";

            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventCategory(EventCategoryType.AccessManager)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorDisabledEvent))]
            public const string OperatorDisabled = "operator_disabled";

            /// <summary>
            /// OperatorAuthenticationFailed keeps SegmentData as its only category, unlike the two
            /// events before it.
            /// </summary>
            [Title]
            [Description]
            [EventCategory(EventCategoryType.SegmentData)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorAuthenticationFailedEvent))]
            public const string OperatorAuthenticationFailed = "operator_authentication_failed";
        }
    }
}
