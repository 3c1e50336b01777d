/*
 * Describes the visitor_control API as metadata rather than behaviour: attributes on the class and
 * its nested holders name the endpoint, list each command with its argument and response types,
 * and list each event with its payload type and categories. Command and event names are string
 * constants so they can be used both in attribute arguments and at call sites; payload classes
 * such as BackupCreatedEvent point back at the Events constants through their Name attributes.
 * Titles and descriptions come from resource types bound by the nested attributes. The abstract
 * classes with protected constructors only group constants. VisitorRequestState pairs a request ID
 * with its state for JSON exchange.
 */
using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Service.VisitorControl.Resources;
using Brivimex.Service.VisitorControl.Commands;
using Brivimex.Service.VisitorControl.Events;

namespace Brivimex.Service.VisitorControl
{
    /// <summary>
    /// The endpoint attribute takes the two constants below; C# allows only compile-time constants
    /// as attribute arguments, which is why Name and SignatureBase are const rather than static
    /// fields.
    /// </summary>
    [ApiEndpoint(VisitorControlAPI.Name, VisitorControlAPI.SignatureBase)]
    [VisitorControlAPI.TitleAttribute]
    [VisitorControlAPI.DescriptionAttribute]
    public abstract class VisitorControlAPI
    {
    	#region public constants

        /// <summary>
        /// Endpoint name; it also forms the first segment of SignatureBase, so changing one without
        /// the other makes them disagree.
        /// </summary>
        public const string Name = "visitor_control";

        /// <summary>
        /// Route path of the endpoint; kept const so the attribute above can use it, and it is the
        /// string converted into Signature.
        /// </summary>
        public const string SignatureBase = "/visitor_control/manager";

    	#endregion

    	#region public static fields

        /// <summary>
        /// C# const covers only built-in types such as string, so the EndpointSignature form is a
        /// static readonly field, built once through the explicit conversion from SignatureBase and
        /// shared by every reader.
        /// </summary>
        public static readonly EndpointSignature Signature =
            (EndpointSignature)VisitorControlAPI.SignatureBase;

    	#endregion

    	#region Internal types

    	#region . TitleAttribute

        /// <summary>
        /// Fixes the title resource type to VisitorControlApiTitle so the attribute can be written
        /// bare, as [TitleAttribute], on the API class and on its command and event constants; the
        /// lookup inside that resource is left to the TitleLocalizedAttribute base.
        /// </summary>
        public class TitleAttribute :
            TitleLocalizedAttribute
        {
            #region Construction

            public TitleAttribute()
                : 
                base(typeof(VisitorControlApiTitle))
            {
            } // TitleAttribute

            #endregion
        } // TitleAttribute

    	#endregion
        //
        // DescriptionAttribute
        //

        public class DescriptionAttribute :
            DescriptionLocalizedAttribute
        {
            #region Construction

            /// <summary>
            /// Applied without arguments to the API class and to its members, except
            /// FilterSchemaGet, ScopesGet, ScopesSet and ScopesModified, which take a title from
            /// BaseAPITitle instead and carry no description.
            /// </summary>
            public DescriptionAttribute()
                : 
                base(typeof(VisitorControlApiDescription))
            {
            } // DescriptionAttribute

            #endregion
        } // DescriptionAttribute

        //
        // Commands
        //

        [ApiCommands]
        public abstract class Commands
        {
            //
            // FilterSchemaGet
            //

            [ApiReturn(typeof(API.Commands.EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public const string FilterSchemaGet =
                "filter_schema_get";

            //
            // VisitorRequestsList
            //

            [ApiArgument(typeof(VisitorRequestsListArguments))]
            [ApiReturn(typeof(VisitorRequestsListResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsList =
                "visitor_requests_list";

            //
            // VisitorRequestsGet
            //
            [ApiArgument(typeof(VisitorRequestsGetArguments))]
            [ApiReturn(typeof(VisitorRequestsGetResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsGet =
                "visitor_requests_get";

            //
            // VisitorRequestsRegister
            //

            [ApiArgument(typeof(VisitorRequestsRegisterArguments))]
            [ApiReturn(typeof(VisitorRequestsRegisterResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsRegister =
                "visitor_requests_register";

            //
            // VisitorRequestsComplete
            //

            [ApiArgument(typeof(VisitorRequestsCompleteArguments))]
            [ApiReturn(typeof(VisitorRequestsCompleteResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsComplete =
                "visitor_requests_complete";

            //
            // VisitorRequestsModify
            //

            [ApiArgument(typeof(VisitorRequestsModifyArguments))]
            [ApiReturn(typeof(VisitorRequestsModifyResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsModify =
                "visitor_requests_modify";

            //
            // VisitorRequestsDelete
            //

            [ApiArgument(typeof(VisitorRequestsDeleteArguments))]
            [ApiReturn(typeof(VisitorRequestsDeleteResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsDelete =
                "visitor_requests_delete";

            //
            // VisitorRequestsQuery
            //

            [ApiArgument(typeof(VisitorRequestsQueryArguments))]
            [ApiReturn(typeof(VisitorRequestsQueryResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string VisitorRequestsQuery =
                "visitor_requests_query";

            //
            // Backup
            //

            [ApiArgument(typeof(BackupArguments), true)]
            [ApiReturn(typeof(BackupResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string Backup =
                "backup";

            //
            // BackupRestore
            //

            [ApiArgument(typeof(BackupRestoreArguments))]
            [ApiReturn(typeof(BackupRestoreResponse))]
            [TitleAttribute]
            [DescriptionAttribute]
            public const string BackupRestore =
                "backup_restore";

            //
            // ScopesGet
            //

            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(API.Commands.EntitiesScopesGetArguments))]
            [ApiReturn(typeof(API.Commands.EntitiesScopesGetResponse))]
            public const string ScopesGet =
                "scopes_get";

            //
            // ScopesSet
            //

            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(API.Commands.EntitiesScopesSetArguments))]
            [ApiReturn(typeof(API.Commands.EntitiesScopesSetResponse))]
            public const string ScopesSet =
                "scopes_set";

            //
            // Construction
            //

            protected Commands() { } // Commands
        } // Commands

        /// <summary>
        /// Each constant is the wire name of an event and is referenced by the Name attribute on
        /// its payload class, e.g. BackupCreated is backup_created on BackupCreatedEvent. Every
        /// event here is in the WorkSession category; BackupCreated and BackupRestored are also
        /// Audit events. All carry EventIsVerbalized except VisitorRequestsStateChanged. Changing a
        /// string changes what subscribers see, while the C# constant names keep the compile-time
        /// links intact.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            //
            // VisitorRequestsStateChanged
            //

            [ApiReturn(typeof(VisitorRequestsStateChangedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.WorkSession)]
            public const string VisitorRequestsStateChanged =
                "visitor_requests_state_changed";

            //
            // VisitorRequestsModified
            //

            [ApiReturn(typeof(VisitorRequestsModifiedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.WorkSession)]
            [Brivimex.Event.Verbalized.EventIsVerbalized]
            public const string VisitorRequestsModified =
                "visitor_requests_modified";

            //
            // VisitorRequestsRegistered
            //

            [ApiReturn(typeof(VisitorRequestsRegisteredEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.WorkSession)]
            [Brivimex.Event.Verbalized.EventIsVerbalized]
            public const string VisitorRequestsRegistered =
                "visitor_requests_registered";

            //
            // VisitorRequestsDeleted
            //

            [ApiReturn(typeof(VisitorRequestsDeletedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.WorkSession)]
            [Brivimex.Event.Verbalized.EventIsVerbalized]
            public const string VisitorRequestsDeleted =
                "visitor_requests_deleted";

            //
            // BackupCreated
            //

            [ApiReturn(typeof(BackupCreatedEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.WorkSession)]
            [EventCategory(EventCategoryType.Audit)]
            [Brivimex.Event.Verbalized.EventIsVerbalized]
            public const string BackupCreated =
                "backup_created";

            //
            // BackupRestored
            //

            [ApiReturn(typeof(BackupRestoredEvent))]
            [TitleAttribute]
            [DescriptionAttribute]
            [EventCategory(EventCategoryType.WorkSession)]
            [EventCategory(EventCategoryType.Audit)]
            [Brivimex.Event.Verbalized.EventIsVerbalized]
            public const string BackupRestored =
                "backup_restored";

            //
            // ScopesModified
            //

            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiReturn(typeof(API.Events.EntityScopesModifiedEvent))]
            [EventCategory(EventCategoryType.WorkSession)]
            [Brivimex.Event.Verbalized.EventIsVerbalized]
            public const string ScopesModified =
                "scopes_modified";

            //
            // Construction
            //

            protected Events() { } // Events
        } // Events

    	#endregion
    } // VisitorControlAPI

    /// <summary>
    /// JSON pair of a visitor request ID and its state; both properties are JsonRequired, so
    /// Newtonsoft deserialization throws when either is missing or null.
    /// </summary>
    public class VisitorRequestState
    {
    	#region Public properties

    	#region . VisitorRequestID

        /// <summary>
        /// Holds the ID as a plain string; nothing here checks its format or that the request
        /// exists.
        /// </summary>
        [JsonProperty(PropertyName = "visitor_request_id")]
        [JsonRequired]
        public string VisitorRequestID { get; set; }

    	#endregion
    	#region . State

        /// <summary>
        /// The C# name State maps to the JSON key request_state, so look for that key, not state,
        /// in payloads.
        /// </summary>
        [JsonProperty(PropertyName = "request_state")]
        [JsonRequired]
        public RequestStateType State { get; set; }

    	#endregion

        #endregion
    } // VisitorRequestState
} // Brivimex.Service.VisitorControl
