namespace Brivimex.Device.Manager
{
    using API;
    using Commands;
    using Dto;
    using Event;
    using Event.Verbalized;
    using Events;
    using Resources;
    using static Event.EventCategoryType;

    /// <summary>
    /// Device manager base endpoint.
    /// </summary>
    public abstract class DeviceManagerBaseAPI
    {
        #region Commands

        /// <summary>
        /// Device manager commands.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            #region Constructors

            /// <summary>
            /// Default constructor.
            /// </summary>
            protected Commands() { }

            #endregion Constructors

            #region DevicesList

            /// <summary>
            /// Lists registered devices.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesList))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesList))]            
            [ApiArgument(typeof(DevicesListArguments), true)]
            [ApiReturn(typeof(DevicesListResponse))]
            public const string DevicesList = "devices_list";

            #endregion DevicesList

            #region DevicesGet

            /// <summary>
            /// Gets device details for registered devices.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesGet))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesGet))]
            [ApiArgument(typeof(DevicesGetArguments))]
            [ApiReturn(typeof(DevicesGetResponse))]
            public const string DevicesGet = "devices_get";

            #endregion DevicesGet

            #region DevicesGetByCategories

            /// <summary>
            /// Gets device details for registered devices with the specified categories.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesGetByCategories))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesGetByCategories))]
            [ApiArgument(typeof(DevicesGetByCategoriesArguments))]
            [ApiReturn(typeof(DevicesGetByCategoriesResponse))]
            public const string DevicesGetByCategories = "devices_get_by_categories";

            #endregion DevicesGetByCategories

            #region DevicesGetByCorrelationData

            /// <summary>
            /// Gets device details for registered devices with the specified correlation data.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesGetByCorrelationData))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesGetByCorrelationData))]
            [ApiArgument(typeof(DevicesGetByCorrelationDataArguments))]
            [ApiReturn(typeof(DevicesGetByCorrelationDataResponse))]
            public const string DevicesGetByCorrelationData = "devices_get_by_correlation_data";

            #endregion DevicesGetByCorrelationData

            #region DevicesQuery

            /// <summary>
            /// Queries for devices.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesQuery))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesQuery))]
            [ApiArgument(typeof(DevicesQueryArguments))]
            [ApiReturn(typeof(DevicesQueryResponse))]
            public const string DevicesQuery = "devices_query";

            #endregion DevicesQuery

            #region DevicesDiscover

            /// <summary>
            /// Discovers devices.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesDiscover))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesDiscover))]
            [ApiReturn(typeof(DevicesDiscoverResponse))]
            public const string DevicesDiscover = "devices_discover";

            #endregion DevicesDiscover

            #region DevicesRegister

            /// <summary>
            /// Register device(s) to device manager.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesRegister))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesRegister))]
            [ApiArgument(typeof(DevicesRegisterArguments))]
            [ApiReturn(typeof(DevicesRegisterResponse))]
            public const string DevicesRegister = "devices_register";

            #endregion DevicesRegister

            #region DevicesModify

            /// <summary>
            /// Modify device(s).
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesModify))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesModify))]
            [ApiArgument(typeof(DevicesModifyArguments))]
            [ApiReturn(typeof(DevicesModifyResponse))]
            public const string DevicesModify = "devices_modify";

            #endregion DevicesModify

            #region DevicesUnregister

            /// <summary>
            /// Unregister device(s) from device manager.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesUnregister))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesUnregister))]
            [ApiArgument(typeof(DevicesUnregisterArguments))]
            [ApiReturn(typeof(DevicesUnregisterResponse))]
            public const string DevicesUnregister = "devices_unregister";

            #endregion DevicesUnregister
        }

        #endregion Commands

        #region Events

        /// <summary>
        /// Device manager events.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            #region Constructors

            /// <summary>
            /// Default constructor.
            /// </summary>
            protected Events() { }

            #endregion

            #region DevicesRegistered

            /// <summary>
            /// Device(s) registered event.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesRegistered))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesRegistered))]
            [ApiReturn(typeof(DevicesRegisteredEvent))]
            [EventCategory(Diagnostics)]
            [EventCategory(Hardware)]
            [EventIsVerbalized]
            public const string DevicesRegistered = "devices_registered";

            #endregion DevicesRegistered

            #region DevicesModified

            /// <summary>
            /// Device(s) modified event.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesModified))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesModified))]
            [ApiReturn(typeof(DevicesModifiedEvent))]
            [EventCategory(Diagnostics)]
            [EventCategory(Hardware)]
            [EventIsVerbalized]
            public const string DevicesModified = "devices_modified";

            #endregion DevicesModified

            #region DevicesUnregistered

            /// <summary>
            /// Device(s) unregistered event.
            /// </summary>
            [TitleLocalized(typeof(DeviceManagerBaseAPITitle), nameof(DeviceManagerBaseAPITitle.DevicesUnregistered))]
            [DescriptionLocalized(typeof(DeviceManagerBaseAPIDescription), nameof(DeviceManagerBaseAPIDescription.DevicesUnregistered))]
            [ApiReturn(typeof(DevicesUnregisteredEvent))]
            [EventCategory(Diagnostics)]
            [EventCategory(Hardware)]
            [EventIsVerbalized]
            public const string DevicesUnregistered = "devices_unregistered";

            #endregion DevicesUnregistered
        }

        #endregion Events
    }
}
