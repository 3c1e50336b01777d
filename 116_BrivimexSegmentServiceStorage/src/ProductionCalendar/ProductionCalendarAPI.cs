using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Segment.Service.Storage.Events;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Commands;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Resources;
using Brivimex.Segment.Service.Storage.Security.Commands;


namespace Brivimex.Segment.Service.Storage.ProductionCalendar
{
    /// <summary>
    /// API: Производственные календари
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class ProductionCalendarAPI
    {
        #region Const

        /// <summary>
        /// Идентификатор
        /// </summary>
        public const string Name = "production_calendar_manager";

        /// <summary>
        /// Базовый адрес подписки для проверки подлинности и контроля доступа
        /// </summary>
        public const string SignatureBase = "/organization/production_calendar";

        /// <summary>
        /// Подпись
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        #endregion

        #region Nested Types

        /// <summary>
        /// Заголовок
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Конструктор
            /// </summary>
            public TitleAttribute() : base(typeof(ProductionCalendarAPITitle))
            {
            }
        }

        /// <summary>
        /// Описание
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>
            /// Конструктор
            /// </summary>
            public DescriptionAttribute() : base(typeof(ProductionCalendarAPIDescription))
            {
            }
        }

        /// <summary>
        /// Команды
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Возвращает схему для фильтра
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public const string FilterSchemaGet = "filter_schema_get";

            /// <summary>
            /// Запрашивает список производственных календарей
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsListArguments), true)]        
            [ApiReturn(typeof(ProductionCalendarsListResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsList = "production_calendars_list";

            /// <summary>
            /// Запрашивает один или несколько производственных календарей с указанием идентификаторов
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsGetArguments))]        
            [ApiReturn(typeof(ProductionCalendarsGetResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsGet = "production_calendars_get"; 
            
            /// <summary>
            /// Запрашивает производственные календари удовлетворяющие критериям 
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsQueryArguments))]
            [ApiReturn(typeof(ProductionCalendarsQueryResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsQuery = "production_calendars_query";

            /// <summary>
            /// API: Запрос данных производственных календарей, удовлетворяющих выражению запроса.
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsQueryQlArguments))]
            [ApiReturn(typeof(ProductionCalendarsQueryQlResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsQueryQl = "production_calendars_query_ql"; 
        
            /// <summary>
            /// Запрашивает добавление новых производственных календарей
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsAddArguments))]
            [ApiReturn(typeof(ProductionCalendarsAddResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsAdd = "production_calendars_add";
        
            /// <summary>
            /// Запрашивает изменение производственных календарей
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsModifyArguments))]
            [ApiReturn(typeof(ProductionCalendarsModifyResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsModify = "production_calendars_modify";
        
            /// <summary>
            /// Удаляет производственные календари
            /// </summary>
            [ApiArgument(typeof(ProductionCalendarsDeleteArguments))]
            [ApiReturn(typeof(ProductionCalendarsDeleteResponse))]
            [Title]
            [Description]
            public const string ProductionCalendarsDelete = "production_calendars_delete";        
        
            /// <summary>
            /// Запрашивает область доступа производственного календаря
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesGetArguments))]
            [ApiReturn(typeof(EntitiesScopesGetResponse))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public const string ScopesGet = "scopes_get";
        
            /// <summary>
            /// Задает область доступа производственного календаря
            /// </summary>
            [ApiArgument(typeof(EntitiesScopesSetArguments))]
            [ApiReturn(typeof(EntitiesScopesSetResponse))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public const string ScopesSet = "scopes_set";
        }

        /// <summary>
        /// События
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// API: Производственный календарь добавлен
            /// </summary>
            [ApiReturn(typeof(ProductionCalendarsAddedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Dictionary)]
            [EventIsVerbalized]
            public const string ProductionCalendarsAdded = "production_calendars_added";
            
            /// <summary>
            /// API: Производственный календарь изменен
            /// </summary>
            [ApiReturn(typeof(ProductionCalendarsModifiedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Dictionary)]
            [EventIsVerbalized]
            public const string ProductionCalendarsModified = "production_calendars_modified";
            
            /// <summary>
            /// API: Производственный календарь удален
            /// </summary>
            [ApiReturn(typeof(ProductionCalendarsDeletedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Dictionary)]
            [EventIsVerbalized]
            public const string ProductionCalendarsDeleted = "production_calendars_deleted";     
            
            /// <summary>
            /// API: Область доступа производственного календаря изменена
            /// </summary>
            [ApiReturn(typeof(EntityScopesModifiedEvent))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [EventCategory(EventCategoryType.Dictionary)]
            [EventIsVerbalized]
            public const string ScopesModified = "scopes_modified";
        }

        #endregion
    }
}
