/*
 * Client proxy for the subject storage service, reached over the bus as the "subject_manager"
 * endpoint. Each public method wraps its inputs in a command-specific arguments object, sends it
 * through the inherited Command call together with the optional RequestParameters, and turns the
 * reply into an MqttResult with AsMqttResult. Guid overloads turn their ids into strings and
 * forward to the string overloads, so every request reaches the wire with string ids. Single-item
 * overloads reuse the batch commands with one id and keep only the first returned item, while list
 * overloads return the whole Items collection passed through EmptyIfNull. Typed event
 * subscriptions are created once in the constructor and exposed as read-only properties.
 */
namespace Brivimex.Segment.Service.Storage
{
    using Brivimex;
    using System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using Microsoft.Extensions.Logging;
    using Brivimex.AccessControl;
    using Brivimex.API;
    using Brivimex.API.Commands;
    using Brivimex.API.Events;
    using Brivimex.API.Metadata;
    using Brivimex.Bus.Mqtt;
    using Brivimex.Service;
    using Brivimex.Segment.Service.Storage.Subject;
    using Brivimex.Segment.Service.Storage.Subject.Commands;
    using Brivimex.Segment.Service.Storage.Subject.Dto;
    using Brivimex.Segment.Service.Storage.Subject.Events;
    using Brivimex.Segment.Service.Storage.Subject.Filters;
    using Brivimex.Segment.Service.Storage.Identifier.Dto;
    using Brivimex.Segment.Service.Storage.AccessGroup.Dto;

    /// <inheritdoc cref="IStorageSubjectServiceClient"/>
    internal class StorageSubjectServiceClient : RemoteEndpoint, IStorageSubjectServiceClient
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="StorageSubjectServiceClient"/>.
        /// </summary>
        public StorageSubjectServiceClient(IServiceContext context, string node = null, ILogger<IStorageSubjectServiceClient> logger = null)
            : base(context, Segment.Service.Storage.Subject.SubjectAPI.Signature.WithNode(node), "subject_manager", logger)
        {
            // Each subscription is created once, here, and shared by every consumer of this
            // client, so handlers attached to a property all see the same stream. The endpoint
            // signature passed to the base constructor comes from
            // SubjectAPI.Signature.WithNode(node), so a null node is handed to WithNode unchanged.
            this.SubjectsAdded = this.Events.CreateTypedSubscription<SubjectsAddedEvent>();
            this.SubjectsModified = this.Events.CreateTypedSubscription<SubjectsModifiedEvent>();
            this.SubjectsDeleted = this.Events.CreateTypedSubscription<SubjectsDeletedEvent>();
            // This subscription uses IdentifiersModifiedEvent from the Identifier events
            // namespace, not a Subjects-prefixed type like its neighbours. Code that handles it
            // must therefore expect that event's shape.
            this.SubjectsIdentifiersModified = this.Events.CreateTypedSubscription<Identifier.Events.IdentifiersModifiedEvent>();
            this.SubjectsIdentifiersDeleted = this.Events.CreateTypedSubscription<SubjectsIdentifiersDeletedEvent>();
            this.SubjectsIdentifiersAdded = this.Events.CreateTypedSubscription<SubjectsIdentifiersAddedEvent>();
            this.SubjectsBlocked = this.Events.CreateTypedSubscription<SubjectsBlockedEvent>();
            this.SubjectsUnblocked = this.Events.CreateTypedSubscription<SubjectsUnblockedEvent>();
            // Scope changes arrive as the generic EntityScopesModifiedEvent, matching the generic
            // Entities* argument and response types used by ScopesGet and ScopesSet below.
            this.ScopesModified = this.Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
        }

        /// <summary>
        /// Возвращает описание API, реализуемого конечной точкой.
        /// </summary>
        public override IApiEndpointMetadata API
        {
            // The metadata is produced by ApiMetadata.FromType on every read of this property.
            // This class keeps no cached copy of it.
            get { return ApiMetadata.FromType<SubjectAPI>(); }
        }
    
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsAddedEvent> SubjectsAdded { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsModifiedEvent> SubjectsModified { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsDeletedEvent> SubjectsDeleted { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<Identifier.Events.IdentifiersModifiedEvent> SubjectsIdentifiersModified { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsIdentifiersDeletedEvent> SubjectsIdentifiersDeleted { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsIdentifiersAddedEvent> SubjectsIdentifiersAdded { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsBlockedEvent> SubjectsBlocked { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<SubjectsUnblockedEvent> SubjectsUnblocked { get; }
        /// <inheritdoc/>
        public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectsListResponse>> List(
            Pagination pagination = null,
            RequestParameters parameters = null)
        {
            // A null pagination is passed to SubjectsListArguments as it is, so the list arguments
            // decide what an unpaged request means. The full SubjectsListResponse is returned, not
            // just its items.
            return await this
                .Command(
                    new SubjectsListArguments(pagination),
                    parameters)
                .AsMqttResult<SubjectsListResponse>();
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectsQueryResponse>> Query(
            SubjectsQueryArguments arguments,
            RequestParameters parameters = null)
        {
            // The caller builds the SubjectsQueryArguments, and they are sent unchanged. This is
            // the only query here that takes a prebuilt arguments object instead of loose
            // parameters.
            return await this
                .Command(
                    arguments,
                    parameters)
                .AsMqttResult<SubjectsQueryResponse>();
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectsQueryQlResponse>> QueryQl(
            SubjectFilter filter,
            string fieldSet = null,
            Pagination pagination = null,
            Sort sort = null,
            RequestParameters parameters = null)
        {
            // The method takes its parameters in the order filter, fieldSet, pagination, sort, but
            // the arguments constructor takes pagination, sort, filter, fieldSet. Keep this
            // mapping in mind if either signature changes. fieldSet may be null, and it is passed
            // through as it is.
            return await this.Command(
                    new SubjectsQueryQlArguments(pagination, sort, filter, fieldSet),
                    parameters)
                .AsMqttResult<SubjectsQueryQlResponse>();
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Get(
            Guid subjectId,
            RequestParameters parameters)
        {
            // Guid.ToString() with no format gives the lowercase hyphenated form, e.g.
            // "3f2504e0-4f89-11d3-9a0c-0305e82c3301". This call binds to the string overload
            // because the argument is now a string. Unlike most overloads here, parameters has no
            // default, so callers must pass it, even as null.
            return await this.Get(subjectId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Get(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Select is lazy, so the Guid-to-string conversion runs only when the arguments object
            // enumerates the sequence. A null subjectsIds makes Select throw ArgumentNullException
            // at once, before any command is sent.
            return await this.Get(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Get(
            string subjectId,
            RequestParameters parameters)
        {
            // The single-id request uses the same get command as the batch form. The
            // null-conditional on Items means a reply with no Items yields null and does not
            // throw. An empty list also yields null through FirstOrDefault, and if several
            // subjects come back, only the first is returned.
            return await this
                .Command(
                    new SubjectsGetArguments(subjectId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Get(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // Unlike the single-id form, Items is passed through EmptyIfNull before it becomes the
            // result value. An unmatched id simply does not appear in the list, so the list can be
            // shorter than the id sequence. Nothing here aligns results with requested ids by
            // position.
            return await this
                .Command(
                    new SubjectsGetArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetWithDeleted(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Same conversion as the plain Get, but the request goes to the with-deleted command,
            // so the id sequence is forwarded lazily to the string overload below.
            return await this.GetWithDeleted(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetWithDeleted(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // SubjectsGetWithDeletedArguments selects a command distinct from
            // SubjectsGetArguments. The reply is read as SubjectsGetWithDeletedResponse, and the
            // two response types are not interchangeable here.
            return await this.Command(
                    new SubjectsGetWithDeletedArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetWithDeletedResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> GetByTypeId(
            Guid typeId,
            RequestParameters parameters = null)
        {
            // A single type id is converted and forwarded to the string overload, which returns at
            // most one subject.
            return await this.GetByTypeId(typeId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetByTypesIds(
            IEnumerable<Guid> typesIds,
            RequestParameters parameters = null)
        {
            // The type ids are projected to strings lazily and forwarded to the string batch
            // overload.
            return await this.GetByTypesIds(typesIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> GetByTypeId(
            string typeId,
            RequestParameters parameters = null)
        {
            // The single form reuses the plural SubjectsGetByTypesIdsArguments with one id. Any
            // number of subjects can match a type, but FirstOrDefault keeps only the first one in
            // reply order and drops the rest. Use GetByTypesIds to see every match.
            return await this.Command(
                    new SubjectsGetByTypesIdsArguments(typeId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetByTypesIdsResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetByTypesIds(
            IEnumerable<string> typesIds,
            RequestParameters parameters = null)
        {
            // All matching subjects for all given types come back as one flat list, with no
            // grouping by type id.
            return await this.Command(
                    new SubjectsGetByTypesIdsArguments(typesIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetByTypesIdsResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> GetByDepartmentId(
            Guid departmentId,
            RequestParameters parameters = null)
        {
            // A single department id is converted and forwarded to the string overload.
            return await this.GetByDepartmentId(departmentId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetByDepartmentsIds(
            IEnumerable<Guid> departmentsIds,
            RequestParameters parameters = null)
        {
            // The department ids are projected to strings lazily, and the sequence is enumerated
            // when the arguments object reads it.
            return await this.GetByDepartmentsIds(departmentsIds.Select(x => x.ToString()), parameters);
        }
        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> GetByDepartmentId(
            string departmentId,
            RequestParameters parameters = null)
        {
            // As with GetByTypeId, a department can match several subjects, and only the first in
            // the reply is kept. A null or empty Items gives a null result value.
            return await this.Command(
                    new SubjectsGetByDepartmentsIdsArguments(departmentId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetByDepartmentsIdsResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetByDepartmentsIds(
            IEnumerable<string> departmentsIds,
            RequestParameters parameters = null)
        {
            // The list holds every subject returned for all the departments, flattened into one
            // list.
            return await this.Command(
                    new SubjectsGetByDepartmentsIdsArguments(departmentsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetByDepartmentsIdsResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> GetByIdentifierCode(
            byte[] identifierCode,
            RequestParameters parameters = null)
        {
            // The identifier code is passed as a raw byte array. No copy is made here, so changing
            // the array before the command serializes it changes what is sent. Only the first
            // matching subject is returned.
            return await this.Command(
                    new SubjectsGetByIdentifiersCodesArguments(identifierCode),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetByIdentifiersCodesResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> GetByIdentifiersCodes(
            IEnumerable<byte[]> identifiersCodes,
            RequestParameters parameters = null)
        {
            // Each byte array in the sequence is one identifier code. The result is a flat list of
            // all matched subjects, in reply order.
            return await this.Command(
                    new SubjectsGetByIdentifiersCodesArguments(identifiersCodes),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsGetByIdentifiersCodesResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Add(
            SubjectAddDto item,
            RequestParameters parameters = null)
        {
            // Add returns the created subject as the service echoes it back, i.e. the first of the
            // reply Items. It does not return the SubjectAddDto it was given, so fields filled in
            // by the service appear only in this result.
            return await this.Command(
                    new SubjectsAddArguments(item),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsAddResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Add(
            IEnumerable<SubjectAddDto> items,
            RequestParameters parameters = null)
        {
            // A batch add sends every item in one command. The result list comes from the reply,
            // so its order and length follow the service's reply, not the input sequence.
            return await this.Command(
                    new SubjectsAddArguments(items),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsAddResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectsModifyResponse>> Modify(
            SubjectModifyDto item,
            RequestParameters parameters = null)
        {
            // Unlike Add, Modify returns the whole SubjectsModifyResponse without picking out
            // items, so callers inspect the response object itself.
            return await this.Command(
                    new SubjectsModifyArguments(item),
                    parameters)
                .AsMqttResult<SubjectsModifyResponse>();
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectsModifyResponse>> Modify(
            IEnumerable<SubjectModifyDto> items,
            RequestParameters parameters = null)
        {
            // Batch modify sends all items in one command and returns the same response type as
            // the single-item form.
            return await this.Command(
                    new SubjectsModifyArguments(items),
                    parameters)
                .AsMqttResult<SubjectsModifyResponse>();
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Delete(
            Guid subjectId,
            RequestParameters parameters = null)
        {
            // The Guid is converted and forwarded to the string Delete overload.
            return await this.Delete(subjectId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Delete(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection to strings; a null sequence throws in Select before sending.
            return await this.Delete(subjectsIds.Select(x => x.ToString()), parameters);
        }
        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Delete(
            string subjectId,
            RequestParameters parameters = null)
        {
            // The deleted subject comes back from the reply's Items. Null Items or an empty list
            // yields a null result value instead of an exception.
            return await this.Command(
                    new SubjectsDeleteArguments(subjectId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsDeleteResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Delete(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // The result contains the subjects the reply reports as deleted. Ids missing from it
            // were not reported back.
            return await this.Command(
                    new SubjectsDeleteArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsDeleteResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Block(
            Guid subjectId,
            RequestParameters parameters = null)
        {
            // The Guid is converted and forwarded to the string Block overload.
            return await this.Block(subjectId.ToString(), parameters);
        }
        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Block(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection to strings, forwarded to the batch Block overload.
            return await this.Block(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Block(
            string subjectId,
            RequestParameters parameters = null)
        {
            // The reply carries the blocked subject. Only its first item is kept, and none gives a
            // null result value.
            return await this.Command(
                    new SubjectsBlockArguments(subjectId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsBlockResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Block(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // One command blocks all given subjects, and the returned list reflects the subjects
            // in the reply.
            return await this.Command(
                    new SubjectsBlockArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsBlockResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> BlockByDepartmentId(
            Guid departmentId,
            RequestParameters parameters = null)
        {
            // The department Guid is converted and forwarded to the string overload.
            return await this.BlockByDepartmentId(departmentId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> BlockByDepartmentsIds(
            IEnumerable<Guid> departmentsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection of department ids to strings, forwarded to the batch overload.
            return await this.BlockByDepartmentsIds(departmentsIds.Select(x => x.ToString()), parameters);
        }
        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> BlockByDepartmentId(
            string departmentId,
            RequestParameters parameters = null)
        {
            // Blocking by department can affect several subjects, but this single form returns
            // only the first subject in the reply. The command itself is sent with the department
            // id, so every subject it affects is still blocked. Use the batch form to see them
            // all.
            return await this.Command(
                    new SubjectsBlockByDepartmentsIdsArguments(departmentId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsBlockByDepartmentsIdsResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> BlockByDepartmentsIds(
            IEnumerable<string> departmentsIds,
            RequestParameters parameters = null)
        {
            // Every subject blocked across all listed departments is returned in one flat list.
            return await this.Command(
                    new SubjectsBlockByDepartmentsIdsArguments(departmentsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsBlockByDepartmentsIdsResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Unblock(
            Guid subjectId,
            RequestParameters parameters = null)
        {
            // The Guid is converted and forwarded to the string Unblock overload.
            return await this.Unblock(subjectId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Unblock(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection to strings, forwarded to the batch Unblock overload.
            return await this.Unblock(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> Unblock(
            string subjectId,
            RequestParameters parameters = null)
        {
            // Mirrors Block: the first item of the reply, or a null result value when there is
            // none.
            return await this.Command(
                    new SubjectsUnblockArguments(subjectId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsUnblockResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> Unblock(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // One command unblocks all given subjects. The list follows the reply's Items, with
            // EmptyIfNull applied.
            return await this.Command(
                    new SubjectsUnblockArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsUnblockResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> UnblockByDepartmentId(
            Guid departmentId,
            RequestParameters parameters = null)
        {
            // The department Guid is converted and forwarded to the string overload.
            return await this.UnblockByDepartmentId(departmentId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> UnblockByDepartmentsIds(
            IEnumerable<Guid> departmentsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection of department ids to strings, forwarded to the batch overload.
            return await this.UnblockByDepartmentsIds(departmentsIds.Select(x => x.ToString()), parameters);
        }
        /// <inheritdoc/>
        public async Task<MqttResult<SubjectDto>> UnblockByDepartmentId(
            string departmentId,
            RequestParameters parameters = null)
        {
            // As with BlockByDepartmentId, the whole department is sent in the command, but only
            // the first returned subject is handed back.
            return await this.Command(
                    new SubjectsUnblockByDepartmentsIdsArguments(departmentId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsUnblockByDepartmentsIdsResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectDto>>> UnblockByDepartmentsIds(
            IEnumerable<string> departmentsIds,
            RequestParameters parameters = null)
        {
            // Every unblocked subject from all listed departments comes back as one flat list.
            return await this.Command(
                    new SubjectsUnblockByDepartmentsIdsArguments(departmentsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsUnblockByDepartmentsIdsResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectPhotoDto>> PrimaryPhotoGet(
            Guid subjectId,
            RequestParameters parameters = null)
        {
            // The Guid is converted and forwarded to the string PrimaryPhotoGet overload.
            return await this.PrimaryPhotoGet(subjectId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectPhotoDto>>> PrimaryPhotosGet(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection of subject ids to strings, forwarded to PrimaryPhotosGet.
            return await this.PrimaryPhotosGet(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectPhotoDto>> PrimaryPhotoGet(
            string subjectId,
            RequestParameters parameters = null)
        {
            // The photo command takes subject ids and returns SubjectPhotoDto items, not
            // SubjectDto. The first item is returned, or the type's default when Items is null or
            // empty.
            return await this
                .Command(
                    new SubjectsPrimaryPhotoGetArguments(subjectId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsPrimaryPhotoGetResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectPhotoDto>>> PrimaryPhotosGet(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // The list holds one entry per photo the reply reports, so a subject without a primary
            // photo may simply be absent.
            return await this
                .Command(
                    new SubjectsPrimaryPhotoGetArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsPrimaryPhotoGetResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectPhotoDto>> PrimaryPhotoSet(
            SubjectPhotoDto subjectPhoto,
            RequestParameters parameters = null)
        {
            // The given photo DTO is sent as the arguments' single item. The result is the photo
            // as returned by the service.
            return await this
                .Command(
                    new SubjectsPrimaryPhotoSetArguments(subjectPhoto),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsPrimaryPhotoSetResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectPhotoDto>>> PrimaryPhotosSet(
            IEnumerable<SubjectPhotoDto> subjectsPhotos,
            RequestParameters parameters = null)
        {
            // All photos are set in one command, and the list is built from the reply's Items.
            return await this
                .Command(
                    new SubjectsPrimaryPhotoSetArguments(subjectsPhotos),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsPrimaryPhotoSetResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Only a batch form exists for active access groups. The Guids are projected to
            // strings and forwarded.
            return await this.ActiveAccessGroupsGet(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<ActiveAccessGroupsDto>>> ActiveAccessGroupsGet(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // Each returned ActiveAccessGroupsDto comes from the reply's Items, and a missing
            // Items becomes an empty list.
            return await this
                .Command(
                    new SubjectsActiveAccessGroupsGetArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsActiveAccessGroupsResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<EntityScope>> ScopesGet(
            string subjectId,
            RequestParameters parameters = null)
        {
            // Unlike the other commands, which pass only an arguments object, the scope commands
            // pass a tuple that names the command "scopes_get" next to the generic
            // EntitiesScopesGetArguments. The first scope in the reply is returned, or null when
            // there is none.
            return await this
                .Command(
                    ("scopes_get", new EntitiesScopesGetArguments(subjectId)),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<EntityScope>>> ScopesGet(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // The same named "scopes_get" command with several subject ids. The result is every
            // EntityScope in the reply.
            return await this
                .Command(
                    ("scopes_get", new EntitiesScopesGetArguments(subjectsIds)),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(
            EntitiesScopesSetArguments arguments,
            RequestParameters parameters = null)
        {
            // The caller-built scope arguments are sent under the explicit name "scopes_set". The
            // whole response is returned, with no item extraction.
            return await this.Command(("scopes_set", arguments), parameters)
                .AsMqttResult<EntitiesScopesSetResponse>();
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectIdentifierDto>> IdentifierGet(
            Guid subjectId,
            RequestParameters parameters)
        {
            // The Guid is the subject id, not an identifier id. It is converted and forwarded to
            // the string overload, and parameters again has no default here.
            return await this.IdentifierGet(subjectId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersGet(
            IEnumerable<Guid> subjectsIds,
            RequestParameters parameters = null)
        {
            // Lazy projection of subject ids to strings, forwarded to the batch IdentifiersGet.
            return await this.IdentifiersGet(subjectsIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectIdentifierDto>> IdentifierGet(
            string subjectId,
            RequestParameters parameters)
        {
            // A subject can own several identifiers, but this form returns only the first
            // identifier in the reply, or null. Use IdentifiersGet to see them all.
            return await this
                .Command(
                    new SubjectsIdentifiersGetArguments(subjectId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersGetResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersGet(
            IEnumerable<string> subjectsIds,
            RequestParameters parameters = null)
        {
            // Every identifier of every listed subject is returned in one flat list, with no
            // grouping by subject.
            return await this
                .Command(
                    new SubjectsIdentifiersGetArguments(subjectsIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersGetResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectIdentifierDto>> IdentifierAdd(
            IdentifierAddDto item,
            RequestParameters parameters = null)
        {
            // The identifier is added through the subject endpoint, and the stored identifier is
            // returned as the first item of the reply.
            return await this
                .Command(
                    new SubjectsIdentifiersAddArguments(item),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersAddResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersAdd(
            IEnumerable<IdentifierAddDto> items,
            RequestParameters parameters = null)
        {
            // All identifiers are added in one command, and the result follows the reply's Items.
            return await this
                .Command(
                    new SubjectsIdentifiersAddArguments(items),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersAddResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectIdentifierDto>> IdentifierDelete(
            Guid identifierId,
            RequestParameters parameters = null)
        {
            // This Guid is an identifier id, not a subject id. It is converted and forwarded to
            // the string overload.
            return await this.IdentifierDelete(identifierId.ToString(), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersDelete(
            IEnumerable<Guid> identifiersIds,
            RequestParameters parameters = null)
        {
            // Lazy projection of identifier ids to strings, forwarded to IdentifiersDelete.
            return await this.IdentifiersDelete(identifiersIds.Select(x => x.ToString()), parameters);
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectIdentifierDto>> IdentifierDelete(
            string identifierId,
            RequestParameters parameters = null)
        {
            // The deleted identifier is the first item of the reply. An absent or empty Items
            // gives a null result value.
            return await this
                .Command(
                    new SubjectsIdentifiersDeleteArguments(identifierId),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersDeleteResponse>().Items?.FirstOrDefault());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersDelete(
            IEnumerable<string> identifiersIds,
            RequestParameters parameters = null)
        {
            // Deletes several identifiers by id in one command and returns those the reply lists.
            return await this
                .Command(
                    new SubjectsIdentifiersDeleteArguments(identifiersIds),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersDeleteResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<IList<SubjectIdentifierDto>>> IdentifiersDeleteByKeys(
            IEnumerable<IdentifierKey> identifierKeys,
            RequestParameters parameters = null)
        {
            // Deletes by IdentifierKey values instead of ids, with its own arguments type. The
            // reply is read with the same SubjectsIdentifiersDeleteResponse as delete by id, so
            // both paths return SubjectIdentifierDto lists.
            return await this
                .Command(
                    new SubjectsIdentifiersDeleteByKeysArguments(identifierKeys),
                    parameters)
                .AsMqttResult(delivery =>
                    delivery.GetPayload<SubjectsIdentifiersDeleteResponse>().Items.EmptyIfNull());
        }

        /// <inheritdoc/>
        public async Task<MqttResult<SubjectsByAccessOnTerritoriesQueryResponse>> SubjectsByAccessOnTerritoriesQuery(
            SubjectByAccessOnTerritoryFilter filter,
            Pagination pagination = null,
            Sort sort = null,
            RequestParameters parameters = null)
        {
            // The filter, optional pagination and optional sort are packed in the constructor
            // order pagination, sort, filter. The full query response is returned, without
            // extracting items.
            return await this
                .Command(
                    new SubjectsByAccessOnTerritoriesQueryArguments(pagination, sort, filter),
                    parameters)
                .AsMqttResult<SubjectsByAccessOnTerritoriesQueryResponse>();
        }
    }
}
