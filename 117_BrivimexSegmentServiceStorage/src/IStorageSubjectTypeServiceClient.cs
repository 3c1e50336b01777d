using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.SubjectType.Commands;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;
using Brivimex.Segment.Service.Storage.SubjectType.Events;
using Brivimex.Segment.Service.Storage.SubjectType.Filters;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Contract for the subject type part of the storage service, reached over the message bus.
    /// Every call returns an MqttResult, so a failed or refused request comes back inside the
    /// result instead of as a thrown reply, and each call takes optional RequestParameters that may
    /// be left null. Reads, writes and ordering are separate calls, and changes are announced
    /// through the subscriptions below, not through the write results alone.
    /// </summary>
    public interface IStorageSubjectTypeServiceClient : IRemoteEndpoint
    {
        #region Client handlers

        /// <summary>
        /// Raised after subject types are added. Clients that cache the list of subject types
        /// should refresh from these four subscriptions, since another client may make the change.
        /// </summary>
        IDeliverySubscription<SubjectTypesAddedEvent> SubjectTypesAdded { get; }
        /// <summary>
        /// Raised after subject types are modified; the Modify calls return a single
        /// SubjectTypesModifyResponse for both the one-item and the list form.
        /// </summary>
        IDeliverySubscription<SubjectTypesModifiedEvent> SubjectTypesModified { get; }
        /// <summary>
        /// Raised after subject types are deleted. A delete is carried out only when the type is
        /// not used by other objects of the system, so a request does not always lead to this
        /// event.
        /// </summary>
        IDeliverySubscription<SubjectTypesDeletedEvent> SubjectTypesDeleted { get; }
        /// <summary>
        /// Raised after OrderSet changes the order of subject types. It is kept apart from the
        /// modify event because only the sequence changes, not the types themselves.
        /// </summary>
        IDeliverySubscription<SubjectTypesOrderModifiedEvent> SubjectTypesOrderModified { get; }

        #endregion

        #region Read

        /// <summary>
        /// Получить список всех доступных типов субьектов
        /// </summary>
        /// <param name="pagination"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypesListResponse>> List(Pagination pagination = null,
            RequestParameters parameters = null);

        /// <summary>
        /// Получить типы субьектов по критерию.
        /// Поиск возможен по логину, адресу, описанию и значениям пользовательских полей
        /// </summary>
        /// <param name="arguments"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypesQueryResponse>> Query(SubjectTypesQueryArguments arguments,
            RequestParameters parameters = null);

        /// <summary>
        /// QueryQL. Поиск типов предметов по условию с преобразованием результата к заданному типу.
        /// </summary>
        /// <param name="filter">Условия для поиска</param>
        /// <param name="fieldSet">Поля, которые следует включить в результат</param>
        /// <param name="pagination">Параметры постраничного вывода результата.</param>
        /// <param name="sort">Сортировка результата</param>
        /// <param name="parameters">Параметры delivery</param>
        /// <returns>Список объектов типов предметов</returns>
        Task<MqttResult<SubjectTypesQueryQlResponse>> QueryQl(SubjectTypeFilter filter, string fieldSet = null,
            Pagination pagination = null, Sort sort = null, RequestParameters parameters = null);

        /// <summary>
        /// Получить тип субьекта по идентификатору
        /// </summary>
        /// <param name="subjectId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypeDto>>
            Get(Guid subjectId, RequestParameters parameters = null);

        /// <summary>
        /// Получить типы субьектов по списку идентификаторов
        /// </summary>
        /// <param name="subjectTypesIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDto>>> Get(IEnumerable<Guid> subjectTypesIds,
            RequestParameters parameters = null);

        /// <summary>
        /// Получить тип субьекта по идентификаторуп
        /// </summary>
        /// <param name="subjectTypeId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypeDto>>
            Get(string subjectTypeId, RequestParameters parameters = null);

        /// <summary>
        /// Получить типы субьектов по списку идентификаторов
        /// </summary>
        /// <param name="subjectTypesIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDto>>> Get(IEnumerable<string> subjectTypesIds,
            RequestParameters parameters = null);

        #endregion

        #region Write

        /// <summary>
        /// Добавить тип субьекта
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypeDto>> Add(SubjectTypeAddDto item,
            RequestParameters parameters = null);

        /// <summary>
        /// Добавить список типов субьектов
        /// </summary>
        /// <param name="items"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDto>>> Add(IEnumerable<SubjectTypeAddDto> items,
            RequestParameters parameters = null);

        /// <summary>
        /// Изменить тип субьекта
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypesModifyResponse>> Modify(SubjectTypeModifyDto item,
            RequestParameters parameters = null);

        /// <summary>
        /// Изменить список типов субьектов
        /// </summary>
        /// <param name="items"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypesModifyResponse>> Modify(IEnumerable<SubjectTypeModifyDto> items,
            RequestParameters parameters = null);

        /// <summary>
        /// Удалить тип субьекта
        /// </summary>
        /// <remarks>Удаление выполняется, если не используется другими объектами системы</remarks>
        /// <param name="subjectTypeId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypeDto>> Delete(Guid subjectTypeId,
            RequestParameters parameters = null);

        /// <summary>
        /// Удалить список типов субьектов
        /// </summary>
        /// <remarks>Удаление выполняется, если не используется другими объектами системы</remarks>
        /// <param name="subjectTypesIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDto>>> Delete(IEnumerable<Guid> subjectTypesIds,
            RequestParameters parameters = null);

        /// <summary>
        /// Удалить тип субьекта
        /// </summary>
        /// <remarks>Удаление выполняется, если не используется другими объектами системы</remarks>
        /// <param name="subjectTypeId"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<SubjectTypeDto>> Delete(string subjectTypeId,
            RequestParameters parameters = null);

        /// <summary>
        /// Удалить список типов субьектов
        /// </summary>
        /// <remarks>Удаление выполняется, если не используется другими объектами системы</remarks>
        /// <param name="subjectTypesIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDto>>> Delete(IEnumerable<string> subjectTypesIds,
            RequestParameters parameters = null);

        /// <summary>
        /// Установить порядок следования типов субьектов
        /// </summary>
        /// <param name="subjectTypesIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDigestDto>>> OrderSet(IEnumerable<Guid> subjectTypesIds,
            RequestParameters parameters = null);

        /// <summary>
        /// Установить порядок следования типов субьектов
        /// </summary>
        /// <param name="subjectTypesIds"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        Task<MqttResult<IList<SubjectTypeDigestDto>>> OrderSet(IEnumerable<string> subjectTypesIds,
            RequestParameters parameters = null);

        #endregion
    }
}
