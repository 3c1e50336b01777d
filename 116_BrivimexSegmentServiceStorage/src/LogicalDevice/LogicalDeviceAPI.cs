/*
 * Declares the logical-device API entirely through attributes and string constants: the endpoint
 * name and path, the command names with their argument and result types, and the event names with
 * their payload types and categories. No member holds behaviour, and the classes are abstract, so
 * they serve only as a catalogue described by their attributes. The nested TitleAttribute and
 * DescriptionAttribute bind the bare [Title] and [Description] markers used throughout to this
 * API's own resource types.
 */
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.LogicalDevice.Commands;
using Brivimex.Segment.Service.Storage.LogicalDevice.Events;
using Brivimex.Segment.Service.Storage.LogicalDevice.Resources;

namespace Brivimex.Segment.Service.Storage.LogicalDevice
{
    /// <summary>
    /// The path literal here is the same text as SignatureBase, but the attribute spells it out
    /// instead of naming the constant, so the two must be changed together.
    /// </summary>
    [ApiEndpoint(Name, "/scheme/logical_device")]
    [LogicalDeviceAPI.Title]
    [LogicalDeviceAPI.Description]
    public abstract class LogicalDeviceAPI
    {
        public const string Name = "logical_device_manager";
        public const string SignatureBase = "/scheme/logical_device";
        /// <summary>
        /// Built once, when the type is initialized, by explicitly converting SignatureBase to
        /// EndpointSignature. SignatureBase is a compile-time constant, so it is always available
        /// at that point.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

        #region Verbalization

        /// <summary>
        /// Inside this class and its nested Commands and Events classes, a bare [Title] resolves to
        /// this nested type, so those markers read their text from LogicalDeviceAPITitle.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute() : base(typeof(LogicalDeviceAPITitle))
            {
            }
        }

        /// <summary>
        /// Resolves the same way as TitleAttribute: the bare [Description] markers below draw on
        /// LogicalDeviceAPIDescription.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute() : base(typeof(LogicalDeviceAPIDescription))
            {
            }
        }

        #endregion

        #region Commands

        [ApiCommands]
        public abstract class Commands
        {
            #region Filter

            /// <summary>
            /// This command and the two scope commands take their title from the shared
            /// BaseAPITitle resource instead of this API's resources, and none of them carries a
            /// [Description]. FilterSchemaGet also declares no argument type.
            /// </summary>
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            public const string FilterSchemaGet = "filter_schema_get";

            #endregion

            #region Get

            /// <summary>
            /// Each constant's string value is the snake_case command name, and its ApiArgument and
            /// ApiReturn attributes name the argument and result classes. List and delete are the
            /// only commands whose ApiArgument passes true as a second value.
            /// </summary>
            [ApiArgument(typeof(LogicalDevicesListArguments), true)]
            [ApiReturn(typeof(LogicalDevicesListResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesList = "logical_devices_list";

            [ApiArgument(typeof(LogicalDevicesGetArguments))]
            [ApiReturn(typeof(LogicalDevicesGetResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesGet = "logical_devices_get";

            [ApiArgument(typeof(LogicalDevicesQueryArguments))]
            [ApiReturn(typeof(LogicalDevicesQueryResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesQuery = "logical_devices_query";

            [ApiArgument(typeof(LogicalDevicesQueryQlArguments))]
            [ApiReturn(typeof(LogicalDevicesQueryQlResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesQueryQl = "logical_devices_query_ql";

            [ApiArgument(typeof(LogicalDevicesDeleteArguments), true)]
            [ApiReturn(typeof(LogicalDevicesDeleteResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesDelete = "logical_devices_delete";

            [ApiArgument(typeof(LogicalDevicesGetByCorrelationDataArguments))]
            [ApiReturn(typeof(LogicalDevicesGetByCorrelationDataResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesGetByCorrelationData = "logical_devices_get_by_correlation_data";

            [ApiArgument(typeof(LogicalDevicesOrphanedByNodeNamesArguments))]
            [ApiReturn(typeof(LogicalDevicesOrphanedByNodeNamesResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesOrphanedByNodeNames = "logical_devices_orphaned_by_node_names";

            #endregion

            #region Permissions

            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(Brivimex.API.Commands.EntitiesScopesGetArguments))]
            [ApiReturn(typeof(Brivimex.API.Commands.EntitiesScopesGetResponse))]
            public const string ScopesGet = "scopes_get";

            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(Brivimex.API.Commands.EntitiesScopesSetArguments))]
            [ApiReturn(typeof(Brivimex.API.Commands.EntitiesScopesSetResponse))]
            public const string ScopesSet = "scopes_set";

            #endregion
        }

        #endregion

        #region Events

        [ApiEvents]
        public abstract class Events
        {
            #region Changes

            /// <summary>
            /// The three change events all carry both the Configuration and Modification categories
            /// and are marked as verbalized, with title and description taken from this API's
            /// resources.
            /// </summary>
            [ApiReturn(typeof(LogicalDevicesRegisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventCategory(EventCategoryType.Modification)]
            [EventIsVerbalized]
            public const string LogicalDevicesRegistered = "logical_devices_registered";

            [ApiReturn(typeof(LogicalDevicesModifiedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventCategory(EventCategoryType.Modification)]
            [EventIsVerbalized]
            public const string LogicalDevicesModified = "logical_devices_modified";

            [ApiReturn(typeof(LogicalDevicesDeletedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Configuration)]
            [EventCategory(EventCategoryType.Modification)]
            [EventIsVerbalized]
            public const string LogicalDevicesDeleted = "logical_devices_deleted";

            #endregion

            #region Permissions

            /// <summary>
            /// Unlike the change events, scope modifications are tagged with the Configuration
            /// category only and take their title from BaseAPITitle.
            /// </summary>
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiReturn(typeof(Brivimex.API.Events.EntityScopesModifiedEvent))]
            [EventCategory(EventCategoryType.Configuration)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";

            #endregion
        }

        #endregion
    }
}
