/*
 * Declares the sys2dev API purely as metadata: string constants carry attributes that bind each
 * command to its argument and return types, and each event to its payload and categories. The
 * abstract classes hold only constants and attribute types, grouped under ApiEndpoint, ApiCommands
 * and ApiEvents markers. Each constant's value matches the Name attribute on its payload classes,
 * for example logical_devices_list on both LogicalDevicesListArguments and
 * LogicalDevicesListResponse, so the strings and attributes must change together.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Service.Sys2Dev.Commands;
using Brivimex.Service.Sys2Dev.Events;
using Brivimex.Service.Sys2Dev.Resources;

namespace Brivimex.Service.Sys2Dev
{
    [ApiEndpoint("sys2dev", Sys2DevAPI.SignatureBase)]
    [Sys2DevAPI.Title]
    [Sys2DevAPI.Description]
    public abstract class Sys2DevAPI
    {
        public const string Name = "sys2dev";
        public const string SignatureBase = "/sys/logical_devices";
        /// <summary>
        /// Explicit conversion of SignatureBase to EndpointSignature, done once in the static
        /// initializer, gives a typed signature of the same path.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

        /// <summary>
        /// Applied to Sys2DevAPI itself; passes the Sys2DevAPITitle resource type to
        /// TitleLocalizedAttribute for the localized title.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            public TitleAttribute()
                : base(typeof(Sys2DevAPITitle))
            {
            }
        }

        /// <summary>
        /// Passes the Sys2DevAPIDescription resource type to DescriptionLocalizedAttribute for the
        /// localized description.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            public DescriptionAttribute()
                : base(typeof(Sys2DevAPIDescription))
            {
            }
        }

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// The second ApiArgument value is true only for logical_devices_list, whose arguments
            /// hold just an optional Pagination; every other command passes false.
            /// </summary>
            [ApiArgument(typeof(LogicalDevicesListArguments), true)]
            [ApiReturn(typeof(LogicalDevicesListResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesList = "logical_devices_list";
            [ApiArgument(typeof(LogicalDevicesGetArguments), false)]
            [ApiReturn(typeof(LogicalDevicesGetResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesGet = "logical_devices_get";
            [ApiArgument(typeof(LogicalDevicesGetByTypesArguments), false)]
            [ApiReturn(typeof(LogicalDevicesGetByTypesResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesGetByTypes = "logical_devices_get_by_types";
            [ApiArgument(typeof(LogicalDevicesGetByCategoriesArguments), false)]
            [ApiReturn(typeof(LogicalDevicesGetByCategoriesResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesGetByCategories = "logical_devices_get_by_categories";
            [ApiArgument(typeof(LogicalDevicesGetByCorrelationDataArguments), false)]
            [ApiReturn(typeof(LogicalDevicesGetByCorrelationDataResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesGetByCorrelationData = "logical_devices_get_by_correlation_data";
            /// <summary>
            /// Query, register, modify and unregister follow the same pattern: one argument type,
            /// one return type, and the shared title and description.
            /// </summary>
            [ApiArgument(typeof(LogicalDevicesQueryArguments), false)]
            [ApiReturn(typeof(LogicalDevicesQueryResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesQuery = "logical_devices_query";
            [ApiArgument(typeof(LogicalDevicesRegisterArguments), false)]
            [ApiReturn(typeof(LogicalDevicesRegisterResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesRegister = "logical_devices_register";
            [ApiArgument(typeof(LogicalDevicesModifyArguments), false)]
            [ApiReturn(typeof(LogicalDevicesModifyResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesModify = "logical_devices_modify";
            [ApiArgument(typeof(LogicalDevicesUnregisterArguments), false)]
            [ApiReturn(typeof(LogicalDevicesUnregisterResponse))]
            [Title]
            [Description]
            public const string LogicalDevicesUnegister = "logical_devices_unregister";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Each event names its payload type through ApiReturn and is tagged with the same
            /// three EventCategory values: Device, Status and Log.
            /// </summary>
            [ApiReturn(typeof(LogicalDevicesRegisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Device)]
            [EventCategory(EventCategoryType.Status)]
            [EventCategory(EventCategoryType.Log)]
            public const string LogicalDevicesRegistered = "logical_devices_registered";
            /// <summary>
            /// Unlike the other two events, the payload is a list of changes built from current and
            /// old records, not a plain device list.
            /// </summary>
            [ApiReturn(typeof(LogicalDevicesModifiedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Device)]
            [EventCategory(EventCategoryType.Status)]
            [EventCategory(EventCategoryType.Log)]
            public const string LogicalDevicesModifed = "logical_devices_modified";
            /// <summary>
            /// Unregistration reports full LogicalDeviceDto records, the same payload type as
            /// registration.
            /// </summary>
            [ApiReturn(typeof(LogicalDevicesUnregisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Device)]
            [EventCategory(EventCategoryType.Status)]
            [EventCategory(EventCategoryType.Log)]
            public const string LogicalDevicesUnregistered = "logical_devices_unregistered";
        }
    }
}
