/*
 * Describes the device endpoint as metadata, not behaviour. The abstract DeviceAPI class and its
 * nested Commands and Events classes hold only string constants, which are the command and event
 * names. Attributes on those constants give each command's argument and return types and each
 * event's payload type and categories. The endpoint name and signature base feed the ApiEndpoint
 * attribute. The nested Title and Description attribute classes bind localized texts to the
 * DeviceAPITitle and DeviceAPIDescription resource classes.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Resources;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Device.Commands;
using Brivimex.Segment.Service.Storage.Device.Events;

namespace Brivimex.Segment.Service.Storage.Device
{
    /// <summary>
    /// Both constants are passed to ApiEndpoint, so Name and SignatureBase must stay compile-time
    /// constants. The Title and Description attributes here are the nested attribute classes
    /// declared below.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [DeviceAPI.Title]
    [DeviceAPI.Description]
    public abstract class DeviceAPI
    {
        public const string Name = "device_manager";
        public const string SignatureBase = "/scheme/device";

        /// <summary>
        /// Built once, at type initialization, by an explicit conversion from SignatureBase, so it
        /// is derived from the same string given to ApiEndpoint.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

        // -------------------------
        // Resources localized texts
        // -------------------------
        
        public class TitleAttribute: TitleLocalizedAttribute
        {
            /// <summary>
            /// Points the localized title at the DeviceAPITitle resource class, which holds a
            /// string for the API itself and for names such as DevicesList and DevicesRegistered.
            /// Inside Commands and Events, a bare [Title] resolves to this enclosing class before
            /// any imported attribute of that name.
            /// </summary>
            public TitleAttribute() : base(typeof(Resources.DeviceAPITitle))
            {}
        }

        public class DescriptionAttribute: DescriptionLocalizedAttribute
        {
            /// <summary>
            /// Same pattern for descriptions, bound to DeviceAPIDescription, whose entries mirror
            /// those of DeviceAPITitle.
            /// </summary>
            public DescriptionAttribute() : base(typeof(Resources.DeviceAPIDescription))
            {}
        }


        // ------------
        // API commands
        // ------------
        #region Commands
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Takes its title from the shared BaseAPITitle resource and declares only a return
            /// type, with no argument.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// DevicesList and DevicesDiscover declare their argument without isOptional: true,
            /// unlike the other commands that take arguments.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(DevicesListArguments))]
            [ApiReturn(typeof(DevicesListResponse))]
            public const string DevicesList = "devices_list";

            [Title]
            [Description]
            [ApiArgument(typeof(DevicesGetArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesGetResponse))]
            public const string DevicesGet = "devices_get";

            [Title]
            [Description]
            [ApiArgument(typeof(DevicesQueryArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesQueryResponse))]
            public const string DevicesQuery = "devices_query";

            [Title]
            [Description]
            [ApiArgument(typeof(DevicesQueryQlArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesQueryQlResponse))]
            public const string DevicesQueryQl = "devices_query_ql";

            [Title]
            [Description]
            [ApiArgument(typeof(DevicesGetByCategoriesArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesGetByCategoriesResponse))]
            public const string DevicesGetByCategories = "devices_get_by_categories";

            /// <summary>
            /// Argument and return types come from the Brivimex.Device.Manager.Commands namespace,
            /// not from this project's Device.Commands namespace.
            /// </summary>
            [Title]
            [Description]
            [ApiArgument(typeof(Brivimex.Device.Manager.Commands.DevicesGetByCorrelationDataArguments), isOptional: true)]
            [ApiReturn(typeof(Brivimex.Device.Manager.Commands.DevicesGetByCorrelationDataResponse))]
            public const string DevicesGetByCorrelationData = "devices_get_by_correlation_data";

            [Title]
            [Description]
            [ApiArgument(typeof(DevicesDiscoverArguments))]
            [ApiReturn(typeof(DevicesDiscoverResponse))]
            public const string DevicesDiscover = "devices_discover";


            /// <summary>
            /// Register and unregister take their texts from the device manager's base resources
            /// instead of this API's nested attributes.
            /// </summary>
            [TitleLocalized(typeof(Brivimex.Device.Manager.Resources.DeviceManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(Brivimex.Device.Manager.Resources.DeviceManagerBaseAPIDescription))]
            [ApiArgument(typeof(DevicesRegisterArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesRegisterResponse))]
            public const string DevicesRegister = "devices_register";

            
            [TitleLocalized(typeof(BaseAPITitle))]
            [DescriptionLocalized(typeof(BaseAPITitle))]
            [ApiArgument(typeof(DevicesModifyArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesModifyResponse))]
            public const string DevicesModify = "devices_modify";


            /// <summary>
            /// Declares no ApiReturn; it is the only command here without one.
            /// </summary>
            [ApiArgument(typeof(DevicesUnregisterArguments), isOptional: true)]
            [TitleLocalized(typeof(Brivimex.Device.Manager.Resources.DeviceManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(Brivimex.Device.Manager.Resources.DeviceManagerBaseAPIDescription))]
            public const string DevicesUnregister = "devices_unregister";

            [ApiArgument(typeof(DevicesDeleteByNodeNamesArguments), isOptional: true)]
            [ApiReturn(typeof(DevicesDeleteByNodeNamesResponse))]
            [Title]
            [Description]
            public const string DevicesDeleteByNodeNames = "devices_delete_by_node_names";

            // --------
            // Security
            // --------
            #region ScopesGet
            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiArgument(typeof(EntitiesScopesGetArguments), isOptional: true)]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            public const string ScopesGet = "scopes_get";
            #endregion

            #region ScopesSet
            /// <summary>
            /// Both scope commands use the Entities scope argument and response types and
            /// BaseAPITitle, with no description attribute.
            /// </summary>
            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiArgument(typeof(EntitiesScopesSetArguments), isOptional: true)]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            public const string ScopesSet = "scopes_set";
            #endregion
        }
        #endregion

        // ----------
        // API Events
        // ----------
        #region Events
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Each of the three device lifecycle events is tagged Trace and Branch and marked
            /// verbalized. ScopesModified below carries only Trace.
            /// </summary>
            [Title]
            [Description]
            [ApiReturn(typeof(DevicesRegisteredEvent))]
            [EventCategory(EventCategoryType.Trace)]
            [EventCategory(EventCategoryType.Branch)]
            [EventIsVerbalized]
            public const string DevicesRegistered = "devices_registered";

            [Title]
            [Description]
            [ApiReturn(typeof(DevicesModifiedEvent))]
            [EventCategory(EventCategoryType.Trace)]
            [EventCategory(EventCategoryType.Branch)]
            [EventIsVerbalized]
            public const string DevicesModified = "devices_modified";

            [Title]
            [Description]
            [ApiReturn(typeof(DevicesUnregisteredEvent))]
            [EventCategory(EventCategoryType.Trace)]
            [EventCategory(EventCategoryType.Branch)]
            [EventIsVerbalized]
            public const string DevicesUnregistered = "devices_unregistered";

            // --------
            // Security
            // --------
            #region ScopesModified
            [TitleLocalized(typeof(BaseAPITitle))]
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [EventCategory(EventCategoryType.Trace)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
            #endregion
        }
        #endregion

    }
}
