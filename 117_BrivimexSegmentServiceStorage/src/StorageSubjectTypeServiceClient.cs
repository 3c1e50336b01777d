/*
 * Wraps a remote subject-type storage endpoint reached over an MQTT bus as typed C# calls and
 * event subscriptions. The constructor binds the endpoint to the SubjectTypeAPI signature under
 * the name "subject_type_manager" and creates four typed event subscriptions. Each request method
 * packs its inputs into an arguments object, sends it through base.Command and converts the reply
 * into an MqttResult. Some methods decode the whole response; others project its Items list. Guid
 * overloads turn their ids into strings and delegate to the string overloads, so every request
 * carries string ids.
 */
using System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Brivimex.Service;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.SubjectType.Commands;
using Brivimex.Segment.Service.Storage.SubjectType.Dto;
using Brivimex.Segment.Service.Storage.SubjectType.Events;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageSubjectTypeServiceClient : RemoteEndpoint, IStorageSubjectTypeServiceClient
    {
        /// <summary>
        /// The node value goes into WithNode on the API signature, so one client instance is tied
        /// to whatever node that call selects.
        /// </summary>
        public StorageSubjectTypeServiceClient(IServiceContext context, string node = null,
            ILogger<IStorageSubjectTypeServiceClient> logger = null) : base(context,
            Segment.Service.Storage.SubjectType.SubjectTypeAPI.Signature.WithNode(node),
            "subject_type_manager", logger)
        {
            // The subscriptions are created in the constructor, so all four properties are
            // non-null as soon as the client exists, before any caller attaches a handler.
            this.SubjectTypesAdded = base.Events.CreateTypedSubscription<SubjectTypesAddedEvent>();
            this.SubjectTypesModified = base.Events.CreateTypedSubscription<SubjectTypesModifiedEvent>();
            this.SubjectTypesDeleted = base.Events.CreateTypedSubscription<SubjectTypesDeletedEvent>();
            this.SubjectTypesOrderModified = base.Events.CreateTypedSubscription<SubjectTypesOrderModifiedEvent>();
        }

        /// <summary>
        /// Metadata comes from the same SubjectTypeAPI type whose Signature the constructor uses,
        /// which keeps the advertised API and the bound endpoint in step.
        /// </summary>
        public override Brivimex.API.Metadata.IApiEndpointMetadata API =>
            Brivimex.API.ApiMetadata.FromType<Segment.Service.Storage.SubjectType.SubjectTypeAPI>();

        /// <summary>
        /// Get-only, so the constructor is the only place this subscription is assigned.
        /// </summary>
        public IDeliverySubscription<SubjectTypesAddedEvent> SubjectTypesAdded
        {
            get;
        }

        public IDeliverySubscription<SubjectTypesModifiedEvent> SubjectTypesModified
        {
            get;
        }

        public IDeliverySubscription<SubjectTypesDeletedEvent> SubjectTypesDeleted
        {
            get;
        }

        public IDeliverySubscription<SubjectTypesOrderModifiedEvent> SubjectTypesOrderModified
        {
            get;
        }

        public async Task<MqttResult<SubjectTypesListResponse>> List(Pagination pagination = null,
            RequestParameters parameters = null)
        {
            // A null pagination is passed as-is into the arguments object.
            var args = new SubjectTypesListArguments(pagination);
            return await base.Command(args, parameters).AsMqttResult<SubjectTypesListResponse>();
        }

        public async Task<MqttResult<SubjectTypesQueryResponse>> Query(SubjectTypesQueryArguments arguments,
            RequestParameters parameters = null)
        {
            // The caller-built arguments object is sent unchanged, and the whole response is
            // decoded rather than projected.
            return await base.Command(arguments, parameters).AsMqttResult<SubjectTypesQueryResponse>();
        }

        public async Task<MqttResult<SubjectTypesQueryQlResponse>> QueryQl(Segment.Service.Storage.SubjectType.Filters.SubjectTypeFilter filter, string fieldSet = null, Pagination pagination = null, Sort sort = null, RequestParameters parameters = null)
        {
            // Named arguments are used because the method takes filter first, while the arguments
            // constructor's own parameter order may differ.
            var args = new SubjectTypesQueryQlArguments
            (
                pagination: pagination,
                sort: sort,
                filter: filter,
                fieldSet: fieldSet
            );
            return await base.Command(args, parameters).AsMqttResult<SubjectTypesQueryQlResponse>();
        }

        /// <summary>
        /// Guid.ToString() gives the hyphenated 36-character form, for example
        /// "3f2504e0-4f89-11d3-9a0c-0305e82c3301". Unlike the list overloads, parameters has no
        /// default here.
        /// </summary>
        public async Task<MqttResult<SubjectTypeDto>> Get(Guid subjectTypeId, RequestParameters parameters)
        {
            return await Get(subjectTypeId.ToString(), parameters);
        }

        public async Task<MqttResult<IList<SubjectTypeDto>>> Get(IEnumerable<Guid> subjectTypesIds,
            RequestParameters parameters = null)
        {
            // Select is lazy, so the Guids are formatted only when the arguments object enumerates
            // the sequence. A null sequence throws ArgumentNullException at this call.
            return await Get(subjectTypesIds.Select(x => x.ToString()), parameters);
        }

        public async Task<MqttResult<SubjectTypeDto>> Get(string subjectTypeId, RequestParameters parameters)
        {
            var args = new SubjectTypesGetArguments(subjectTypeId);
            // Items?.FirstOrDefault() yields null when Items is missing or empty. When the reply
            // lists two DTOs, only the first is returned, so callers of this overload must expect
            // a possibly null value.
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesGetResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<SubjectTypeDto>>> Get(IEnumerable<string> subjectTypesIds,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesGetArguments(subjectTypesIds);
            // The list form keeps every returned DTO and hands Items to EmptyIfNull instead of
            // taking the first one.
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesGetResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<SubjectTypeDto>> Add(SubjectTypeAddDto item,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesAddArguments(item);
            // The value returned is the DTO from the reply, not the input, so any fields set by
            // the server appear here. It is null if the reply has no items.
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesAddResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<SubjectTypeDto>>> Add(IEnumerable<SubjectTypeAddDto> items,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesAddArguments(items);
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesAddResponse>().Items.EmptyIfNull());
        }

        public async Task<MqttResult<SubjectTypesModifyResponse>> Modify(SubjectTypeModifyDto item,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesModifyArguments(item);
            // Both Modify overloads return the whole SubjectTypesModifyResponse, unlike Add and
            // Delete, which project Items.
            return await base.Command(args, parameters).AsMqttResult<SubjectTypesModifyResponse>();
        }

        public async Task<MqttResult<SubjectTypesModifyResponse>> Modify(IEnumerable<SubjectTypeModifyDto> items,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesModifyArguments(items);
            return await base.Command(args, parameters).AsMqttResult<SubjectTypesModifyResponse>();
        }

        public async Task<MqttResult<SubjectTypeDto>> Delete(Guid subjectTypeId,
            RequestParameters parameters = null)
        {
            return await Delete(subjectTypeId.ToString(), parameters);
        }

        public async Task<MqttResult<SubjectTypeDto>> Delete(string subjectTypeId,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesDeleteArguments(subjectTypeId);
            // As with Get, a reply with no items gives a null value rather than an error at this
            // layer.
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesDeleteResponse>().Items?.FirstOrDefault());
        }

        public async Task<MqttResult<IList<SubjectTypeDto>>> Delete(IEnumerable<Guid> subjectTypesIds,
            RequestParameters parameters = null)
        {
            return await Delete(subjectTypesIds.Select(x => x.ToString()), parameters);
        }

        public async Task<MqttResult<IList<SubjectTypeDto>>> Delete(IEnumerable<string> subjectTypesIds,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesDeleteArguments(subjectTypesIds);
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesDeleteResponse>().Items.EmptyIfNull());
        }

        /// <summary>
        /// The Guids are formatted in enumeration order, so the order of the input sequence is the
        /// order sent in the request.
        /// </summary>
        public async Task<MqttResult<IList<SubjectTypeDigestDto>>> OrderSet(IEnumerable<Guid> subjectTypesIds,
            RequestParameters parameters = null)
        {
            return await OrderSet(subjectTypesIds.Select(x => x.ToString()), parameters);
        }

        public async Task<MqttResult<IList<SubjectTypeDigestDto>>> OrderSet(IEnumerable<string> subjectTypesIds,
            RequestParameters parameters = null)
        {
            var args = new SubjectTypesOrderSetArguments(subjectTypesIds);
            // This returns digest DTOs from the order-set response rather than full SubjectTypeDto
            // objects.
            return await base.Command(args, parameters)
                .AsMqttResult(delivery => delivery.GetPayload<SubjectTypesOrderSetResponse>().Items.EmptyIfNull());
        }
    }
}
