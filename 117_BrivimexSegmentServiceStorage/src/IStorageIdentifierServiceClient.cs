/*
 * Declares the client contract for the storage service's identifiers: five event subscriptions,
 * plus request calls that each return a Task of MqttResult and accept an optional
 * RequestParameters defaulting to null. Lookups return SubjectIdentifierDto, block and unblock
 * return IdentifierDto, and the generation calls return their own generated-value DTOs. Get, Block
 * and Unblock each have four overloads, taking one identifier or an enumerable of them as either
 * Guid or string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.AccessControl;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.AccessGroup.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Commands;
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using Brivimex.Segment.Service.Storage.Identifier.Events;
using Brivimex.Service;
using IdentifierFilter = Brivimex.Segment.Service.Storage.Identifier.Filters.IdentifierFilter;
using TaskEx = System.Threading.Tasks.Task;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageIdentifierServiceClient : IRemoteEndpoint
    {
        /// <summary>
        /// There is one get-only subscription per event class, and their names match the modify,
        /// PIN generation, QR generation, block and unblock calls below.
        /// </summary>
        IDeliverySubscription<IdentifiersModifiedEvent> IdentifiersModified { get; }

        IDeliverySubscription<IdentifiersPinsGeneratedEvent> IdentifiersPinsGenerated { get; }

        IDeliverySubscription<IdentifiersQrsGeneratedEvent> IdentifiersQrsGenerated { get; }

        IDeliverySubscription<IdentifiersBlockedEvent> IdentifiersBlocked { get; }

        IDeliverySubscription<IdentifiersUnblockedEvent> IdentifiersUnblocked { get; }

        Task<MqttResult<IdentifiersListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);

        Task<MqttResult<SubjectIdentifierDto>> Get(Guid identifierId, RequestParameters parameters = null);

        Task<MqttResult<IList<SubjectIdentifierDto>>> Get(
            IEnumerable<Guid> identifiersIds,
            RequestParameters parameters = null);

        Task<MqttResult<SubjectIdentifierDto>> Get(string identifierId, RequestParameters parameters = null);

        Task<MqttResult<IList<SubjectIdentifierDto>>> Get(
            IEnumerable<string> identifiersIds,
            RequestParameters parameters = null);

        /// <summary>
        /// Query and QueryQl both filter with the IdentifierFilter alias from Identifier.Filters;
        /// QueryQl also takes a fieldSet string and returns its own response type.
        /// </summary>
        Task<MqttResult<IdentifiersQueryResponse>> Query(IdentifierFilter filter, RequestParameters parameters = null);

        Task<MqttResult<IdentifiersQueryQlResponse>> QueryQl(IdentifierFilter filter, string fieldSet,
            RequestParameters parameters = null);

        /// <summary>
        /// The single-item modify returns the same IdentifiersModifyResponse as the batch form, not
        /// a single DTO.
        /// </summary>
        Task<MqttResult<IdentifiersModifyResponse>> IdentifierModify(IdentifierModifyDto item, RequestParameters parameters = null);

        Task<MqttResult<IdentifiersModifyResponse>> IdentifiersModify(IEnumerable<IdentifierModifyDto> items, RequestParameters parameters = null);

        /// <summary>
        /// PIN generation takes an IdentifierCodeDto, while QR generation below takes
        /// IdentifierCodeGenerateQRDto, so the two inputs are not interchangeable.
        /// </summary>
        Task<MqttResult<IdentifierGeneratedPinDto>> IdentifierPinGenerate(IdentifierCodeDto identifier, RequestParameters parameters = null);

        Task<MqttResult<IList<IdentifierGeneratedPinDto>>> IdentifiersPinsGenerate(IEnumerable<IdentifierCodeDto> identifiers, RequestParameters parameters = null);

        Task<MqttResult<IdentifierGeneratedQRDto>> IdentifierQRGenerate(IdentifierCodeGenerateQRDto identifier, RequestParameters parameters = null);

        Task<MqttResult<IList<IdentifierGeneratedQRDto>>> IdentifiersQRsGenerate(IEnumerable<IdentifierCodeGenerateQRDto> identifiers, RequestParameters parameters = null);

        /// <summary>
        /// Code generation takes only an IdentifierType, and the batch form returns a list of
        /// GeneratedIdentifierKeyDto.
        /// </summary>
        Task<MqttResult<GeneratedIdentifierKeyDto>> IdentifiersCodeGenerate(IdentifierType identifierType, RequestParameters parameters = null);

        Task<MqttResult<IList<GeneratedIdentifierKeyDto>>> IdentifiersCodesGenerate(IEnumerable<IdentifierType> identifierTypes, RequestParameters parameters = null);

        /// <summary>
        /// Block and Unblock return IdentifierDto rather than the SubjectIdentifierDto that Get
        /// returns, and a bare null argument fails to compile because the string overload and both
        /// IEnumerable overloads all accept it.
        /// </summary>
        Task<MqttResult<IdentifierDto>> Block(Guid identifierId, RequestParameters parameters = null);

        Task<MqttResult<IList<IdentifierDto>>> Block(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null);

        Task<MqttResult<IdentifierDto>> Block(string identifierId, RequestParameters parameters = null);

        Task<MqttResult<IList<IdentifierDto>>> Block(IEnumerable<string> identifiersIds, RequestParameters parameters = null);

        Task<MqttResult<IdentifierDto>> Unblock(Guid identifierId, RequestParameters parameters = null);

        Task<MqttResult<IList<IdentifierDto>>> Unblock(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null);

        Task<MqttResult<IdentifierDto>> Unblock(string identifierId, RequestParameters parameters = null);

        Task<MqttResult<IList<IdentifierDto>>> Unblock(IEnumerable<string> identifiersIds, RequestParameters parameters = null);

        /// <summary>
        /// Active access groups have only batch forms, so looking up one identifier means passing a
        /// single-element collection of Guid or string.
        /// </summary>
        Task<MqttResult<IList<ActiveAccessGroupsDto>>> IdentifiersActiveAccessGroupsGet(IEnumerable<Guid> identifiersIds, RequestParameters parameters = null);

        Task<MqttResult<IList<ActiveAccessGroupsDto>>> IdentifiersActiveAccessGroupsGet(IEnumerable<string> identifiersIds, RequestParameters parameters = null);
    }
}
