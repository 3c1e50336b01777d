using Brivimex.AccessPoint.Dto;
using Brivimex.AccessPoint.Manager.Commands;
using Brivimex.AccessPoint.Manager.Events;
using Brivimex.AccessPoint.Manager.Resources;
using Brivimex.API;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.AccessPoint.Manager
{
    /// <summary>
    /// The access point manager API endpoint.
    /// </summary>
    public abstract class AccessPointManagerBaseAPI
    {
        /// <summary>
        /// The access point commands associated with the endpoint.
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            // AccessPoints related
            /// <summary>
            /// The access points list command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsListArguments), true)]
            [ApiReturn(typeof(AccessPointsListResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsList = "access_points_list";

            /// <summary>
            /// The access points get command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsGetArguments), false)]
            [ApiReturn(typeof(AccessPointsGetResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsGet = "access_points_get";

            /// <summary>
            /// The access points get by categories command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsGetByCategoriesArguments), false)]
            [ApiReturn(typeof(AccessPointsGetByCategoriesResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsGetByCategories = "access_points_get_by_categories";

            /// <summary>
            /// The access points get by correlation data command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsGetByCorrelationDataArguments), false)]
            [ApiReturn(typeof(AccessPointsGetByCorrelationDataResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsGetByCorrelationData = "access_points_get_by_correlation_data";

            /// <summary>
            /// The access points query command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsQueryArguments), false)]
            [ApiReturn(typeof(AccessPointsQueryResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsQuery = "access_points_query";

            /// <summary>
            /// The access points modify command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsModifyArguments), false)]
            [ApiReturn(typeof(AccessPointsModifyResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsModify = "access_points_modify";

            /// <summary>
            /// The access points unregister command.
            /// </summary>
            [ApiArgument(typeof(AccessPointsUnregisterArguments), false)]
            [ApiReturn(typeof(AccessPointsUnregisterResponse))]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsUnregister = "access_points_unregister";
        }

        /// <summary>
        /// The access point events associated with the endpoint.
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            // AccessPoints related
            /// <summary>
            /// The access points registered event.
            /// </summary>
            [ApiReturn(typeof(AccessPointsRegisteredEvent))]
            [EventCategory(EventCategoryType.Hardware)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalizedAttribute]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsRegistered = "access_points_registered";

            /// <summary>
            /// The access points modified event.
            /// </summary>
            [ApiReturn(typeof(AccessPointsModifiedEvent))]
            [EventCategory(EventCategoryType.Hardware)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalizedAttribute]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsModified = "access_points_modified";

            /// <summary>
            /// The access points unregistered event.
            /// </summary>
            [ApiReturn(typeof(AccessPointsUnregisteredEvent))]
            [EventCategory(EventCategoryType.Hardware)]
            [EventCategory(EventCategoryType.Audit)]
            [EventIsVerbalizedAttribute]
            [TitleLocalized(typeof(AccessPointManagerBaseAPITitle))]
            [DescriptionLocalized(typeof(AccessPointManagerBaseAPIDescription))]
            public const string AccessPointsUnregistered = "access_points_unregistered";
        }
    }
}
