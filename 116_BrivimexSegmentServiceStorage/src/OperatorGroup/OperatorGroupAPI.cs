/*
 * Describes the operator group management endpoint as pure metadata: its logical name, its route
 * path, and the string identifiers of its commands and events. Nothing here executes; the classes
 * are abstract holders of constants and attributes. Each command constant is paired through
 * attributes with its response type and, except for the filter schema command, with its argument
 * type. Each event constant is paired with its payload type, an Info category and the verbalized
 * flag. The nested Title and Description attributes attach this endpoint's localized texts to the
 * class and to most of its commands and events, while the filter schema, scope commands and scope
 * event use the shared base API title.
 */
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

namespace Brivimex.Segment.Service.Storage.OperatorGroup
{
    /// <summary>
    /// Эндпоинт 'Группы операторов'
    /// </summary>
    [ApiEndpoint(Name, "/manage/operator_group")]
    [OperatorGroupAPI.TitleAttribute]
    [OperatorGroupAPI.DescriptionAttribute]
    public abstract class OperatorGroupAPI
    {
        /// <summary>
        /// Logical endpoint name, passed as the first argument of ApiEndpoint above. It is not the
        /// route: "operator_group_manager" names the endpoint, while the path is held separately in
        /// SignatureBase.
        /// </summary>
        public const string Name = "operator_group_manager";
        /// <summary>
        /// Route path of the endpoint. The ApiEndpoint attribute on the class repeats this same
        /// literal instead of referring to the constant, so a change of route must be made in both
        /// places to keep them equal.
        /// </summary>
        public const string SignatureBase = "/manage/operator_group";
        
        /// <summary>
        /// Built once when the type is first used, through the explicit string conversion declared
        /// on EndpointSignature. It is static readonly rather than const because the result of a
        /// conversion operator is not a compile-time constant.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;
        
        /// <summary>
        /// Fixes the resource type for the title, so a bare [OperatorGroupAPI.TitleAttribute]
        /// attaches the same localized title to the class and to each operator group command and
        /// event without repeating the typeof argument.
        /// </summary>
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Must stay parameterless, because every usage in this class applies the attribute
            /// with no arguments; the resource type is supplied here instead.
            /// </summary>
            public TitleAttribute()
                : base(typeof(Resources.OperatorGroupAPITitle))
            {
            }
        }
        
        /// <summary>
        /// Description counterpart of TitleAttribute, fixing the description resource type so that
        /// every place this attribute appears shares one localized text.
        /// </summary>
        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>
            /// Parameterless for the same reason as the title attribute: it is applied without
            /// arguments, so the resource type is fixed in the base call.
            /// </summary>
            public DescriptionAttribute()
                : base(typeof(Resources.OperatorGroupAPIDescription))
            {
            }
        }

        /// <summary>
        /// Команды 'Группы операторов'
        /// </summary>
        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// Получить схему фильтров сущности
            /// </summary>
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiReturn(typeof(Brivimex.API.Commands.EntityFilterSchemaGetResponse))]
            public const string FilterSchemaGet = "filter_schema_get";
            
            /// <summary>
            /// Вывод страницы
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsListArguments), true)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsListResponse))]
            public const string OperatorGroupsList = "operator_groups_list";
            
            /// <summary>
            /// Получение
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsGetArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsGetResponse))]
            public const string OperatorGroupsGet = "operator_groups_get";
            
            /// <summary>
            /// Запрос
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsQueryArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsQueryResponse))]
            public const string OperatorGroupsQuery = "operator_groups_query";
            
            /// <summary>
            /// Запрос
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsQueryQlArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsQueryQlResponse))]
            public const string OperatorGroupsQueryQl = "operator_groups_query_ql";
            
            /// <summary>
            /// Добавление
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsAddArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsAddResponse))]
            public const string OperatorGroupsAdd = "operator_groups_add";
            
            /// <summary>
            /// Модификация
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsModifyArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsModifyResponse))]
            public const string OperatorGroupsModify = "operator_groups_modify";
            
            /// <summary>
            /// Удаление
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsDeleteArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsDeleteResponse))]
            public const string OperatorGroupsDelete = "operator_groups_delete";

            /// <summary>
            /// Получение по масштабам видимости
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [ApiArgument(typeof(OperatorGroup.Commands.OperatorGroupsGetByScopesArguments), false)]
            [ApiReturn(typeof(OperatorGroup.Commands.OperatorGroupsGetByScopesResponse))]
            public const string OperatorGroupsGetByScopes = "operator_groups_get_by_scopes";

            /// <summary>
            /// Получить масштабы видимости сущностей
            /// </summary>
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(Brivimex.API.Commands.EntitiesScopesGetArguments), false)]
            [ApiReturn(typeof(Brivimex.API.Commands.EntitiesScopesGetResponse))]
            public const string ScopesGet = "scopes_get";

            /// <summary>
            /// Установить масштабы видимости сущностей
            /// </summary>
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [ApiArgument(typeof(Brivimex.API.Commands.EntitiesScopesSetArguments), false)]
            [ApiReturn(typeof(Brivimex.API.Commands.EntitiesScopesSetResponse))]
            public const string ScopesSet = "scopes_set";
        }

        /// <summary>
        /// События 'Группы операторов'
        /// </summary>
        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// Добавленные
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.Info)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorGroup.Events.OperatorGroupsAddedEvent))]
            public const string OperatorGroupsAdded = "operator_groups_added";
            
            /// <summary>
            /// Модифицированные
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.Info)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorGroup.Events.OperatorGroupsModifiedEvent))]
            public const string OperatorGroupsModified = "operator_groups_modified";
            
            /// <summary>
            /// Удаленные
            /// </summary>
            [OperatorGroupAPI.TitleAttribute]
            [OperatorGroupAPI.DescriptionAttribute]
            [EventCategory(EventCategoryType.Info)]
            [EventIsVerbalized]
            [ApiReturn(typeof(OperatorGroup.Events.OperatorGroupsDeletedEvent))]
            public const string OperatorGroupsDeleted = "operator_groups_deleted";
            
            /// <summary>
            /// Масштаб видимости сущности изменен
            /// </summary>
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            [EventCategory(EventCategoryType.Info)]
            [EventIsVerbalized]
            [ApiReturn(typeof(Brivimex.API.Events.EntityScopesModifiedEvent))]
            public const string ScopesModified = "scopes_modified";
        }
    }
}
