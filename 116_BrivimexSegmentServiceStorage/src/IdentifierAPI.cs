/*
 * Declares the identifier_manager endpoint at /organization/identifier using only constants and
 * attributes. Each command name is tied to its argument type, whether that argument may be
 * omitted, and its response type. Each event name is tied to its payload type and category. Every
 * class here is abstract and holds only constants and nested attribute types, so nothing is
 * instantiated and no logic runs. The metadata is exposed through attributes that can be read by
 * reflection.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Identifier.Commands;
using Brivimex.Segment.Service.Storage.Identifier.Events;
using Brivimex.Segment.Service.Storage.Identifier.Resources;
using Brivimex.API.Resources;

namespace Brivimex.Segment.Service.Storage
{
    [ApiEndpoint(IdentifierAPI.Name, IdentifierAPI.SignatureBase)]
    [IdentifierAPI.TitleAttribute]
    [IdentifierAPI.DescriptionAttribute]
    public abstract class IdentifierAPI
    {
        /// <summary>
        /// Name and SignatureBase are const so they can be passed to the ApiEndpoint attribute
        /// above, because attribute arguments must be constant expressions.
        /// </summary>
        public const string Name = "identifier_manager";

        /// <summary>
        /// This is static readonly rather than const because the explicit conversion to
        /// EndpointSignature is not a constant expression. Reading SignatureBase works even though
        /// it is declared later, since constants are resolved at compile time.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)IdentifierAPI.SignatureBase;

        public const string SignatureBase = "/organization/identifier";

        /// <summary>
        /// Nested here so that a bare [TitleAttribute] inside Commands and Events binds to this
        /// class, because enclosing-type lookup finds it before any imported namespace. Every
        /// command using it shares the IdentifierAPITitle resource.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(IdentifierAPITitle))
            {
            }
        }

        /// <summary>
        /// Same pattern for descriptions, fixed to IdentifierAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(IdentifierAPIDescription))
            {
            }
        }

        /// <summary>
        /// Each public const string is a command name sent by callers. Its attributes declare the
        /// argument type, whether the argument may be omitted, and the response type.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Declares no ApiArgument and takes its title from the shared BaseAPITitle resource
            /// instead of this endpoint's own.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// The only command here whose arguments are optional, so a list call may arrive with
            /// none.
            /// </summary>
            [ApiArgument(typeof(IdentifiersListArguments), isOptional: true)]
            [ApiReturn(typeof(IdentifiersListResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersList = "identifiers_list";

            [ApiArgument(typeof(IdentifiersGetArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersGetResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersGet = "identifiers_get";

            [ApiArgument(typeof(IdentifiersQueryArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersQueryResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersQuery = "identifiers_query";

            [ApiArgument(typeof(IdentifiersQueryQlArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersQueryQlResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersQueryQl = "identifiers_query_ql";

            [ApiArgument(typeof(IdentifiersModifyArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersModifyResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersModify = "identifiers_modify";

            [ApiArgument(typeof(IdentifiersQRsGenerateArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersQRGenerateResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersQRsGenerate = "identifiers_qrs_generate";

            [ApiArgument(typeof(IdentifiersPinsGenerateArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersPinsGenerateResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersPinsGenerate = "identifiers_pins_generate";

            [ApiArgument(typeof(IdentifiersCodeGenerateArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersCodeGenerateResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersCodeGenerate = "identifiers_code_generate";

            [ApiArgument(typeof(IdentifiersActiveAccessGroupsGetArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersActiveAccessGroupsResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersActiveAccessGroupsGet = "identifiers_active_access_groups_get";

            /// <summary>
            /// Blocking and unblocking are separate commands, and each is paired by name with its
            /// own event in Events below.
            /// </summary>
            [ApiArgument(typeof(IdentifiersBlockArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersBlockResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersBlock = "identifiers_block";

            [ApiArgument(typeof(IdentifiersUnblockArguments), isOptional: false)]
            [ApiReturn(typeof(IdentifiersUnblockResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string IdentifiersUnblock = "identifiers_unblock";
        }

        /// <summary>
        /// Event names published by this endpoint. Each declares its payload type, falls in the
        /// Change category and is marked for verbalization.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(IdentifiersModifiedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string IdentifiersModified = "identifiers_modified";

            [ApiReturn(typeof(IdentifiersQrsGeneratedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string IdentifiersQrsGenerated = "identifiers_qrs_generated";
            
            [ApiReturn(typeof(IdentifiersPinsGeneratedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string IdentifiersPinsGenerated = "identifiers_pins_generated";

            [ApiReturn(typeof(IdentifiersBlockedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string IdentifiersBlocked = "identifiers_blocked";

            [ApiReturn(typeof(IdentifiersUnblockedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.Change)]
            [EventIsVerbalized]
            public const string IdentifiersUnblocked = "identifiers_unblocked";
        }
    }
}
