/*
 * Defines the client-side contract for a remote operator group storage endpoint. It offers event
 * subscriptions the caller can listen on, plus asynchronous commands whose replies come back
 * wrapped in MqttResult. Most commands come in a single-item form and an enumerable batch form.
 * Get and Delete also accept either Guid or string ids. Every command takes an optional
 * RequestParameters argument that defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.OperatorGroup.Commands;
using Brivimex.Segment.Service.Storage.OperatorGroup.Dto;
using Brivimex.Segment.Service.Storage.OperatorGroup.Events;
using Brivimex.Security;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
	/// <summary>
	/// Extends IRemoteEndpoint, so any implementation must also meet that endpoint contract
	/// alongside these operator group members.
	/// </summary>
	public interface IStorageOperatorGroupServiceClient : IRemoteEndpoint
	{
		/// <summary>
		/// Added, modified and deleted are separate event types on separate subscriptions, so a
		/// listener that needs every kind of change subscribes to each one.
		/// </summary>
		public IDeliverySubscription<OperatorGroupsAddedEvent>    OperatorGroupsAdded   { get; }
		public IDeliverySubscription<OperatorGroupsModifiedEvent> OperatorGroupsModified { get; }
		public IDeliverySubscription<OperatorGroupsDeletedEvent>  OperatorGroupsDeleted { get; }
		/// <summary>
		/// Scope changes arrive on their own subscription, apart from the modified event. They use
		/// EntityScopesModifiedEvent, the same type the operator and production calendar clients
		/// use.
		/// </summary>
		public IDeliverySubscription<EntityScopesModifiedEvent>     ScopesModified    { get; }
		
		/// <summary>
		/// List can be called with no arguments because pagination defaults to null, while Query
		/// needs an explicit arguments object.
		/// </summary>
		Task<MqttResult<OperatorGroupsListResponse>>  List(Pagination          pagination = null, RequestParameters parameters = null);
		Task<MqttResult<OperatorGroupsQueryResponse>> Query(OperatorGroupsQueryArguments arguments, RequestParameters parameters = null);
		
		/// <summary>
		/// A single id returns one OperatorGroupDto, and an enumerable of ids returns an IList in
		/// one reply.
		/// </summary>
		Task<MqttResult<OperatorGroupDto>>            Get(Guid          operatorGroupId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorGroupDto>>>     Get(IEnumerable<Guid> operatorGroupsIds, RequestParameters parameters = null);
		Task<MqttResult<OperatorGroupDto>>            Get(string         operatorGroupId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorGroupDto>>>     Get(IEnumerable<string> operatorGroupsIds, RequestParameters parameters = null);

		Task<MqttResult<OperatorGroupDto>>            Add(OperatorGroupAddDto          item,  RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorGroupDto>>>     Add(IEnumerable<OperatorGroupAddDto> items, RequestParameters parameters = null);
		
		/// <summary>
		/// Unlike Add, both Modify overloads return the same OperatorGroupsModifyResponse rather
		/// than DTOs.
		/// </summary>
		Task<MqttResult<OperatorGroupsModifyResponse>>        Modify(OperatorGroupModifyDto          item,  RequestParameters parameters = null);
		Task<MqttResult<OperatorGroupsModifyResponse>> Modify(IEnumerable<OperatorGroupModifyDto> items, RequestParameters parameters = null);
		
		Task<MqttResult<OperatorGroupDto>>            Delete(Guid          operatorGroupId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorGroupDto>>>     Delete(IEnumerable<Guid> operatorGroupsIds, RequestParameters parameters = null);
		Task<MqttResult<OperatorGroupDto>>            Delete(string         operatorGroupId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorGroupDto>>>     Delete(IEnumerable<string> operatorGroupsIds, RequestParameters parameters = null);
		
		/// <summary>
		/// Both the single-scope and multi-scope lookups return an IList, since one scope can match
		/// several groups.
		/// </summary>
		Task<MqttResult<IList<OperatorGroupDto>>>     GetByScope(MandatorySecurityScope          item,  RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorGroupDto>>>     GetByScopes(IEnumerable<MandatorySecurityScope> items, RequestParameters parameters = null);
		
		/// <summary>
		/// Scope reads accept only string ids, with no Guid overloads. ScopesSet takes one
		/// arguments object instead of single and batch overloads.
		/// </summary>
		Task<MqttResult<EntityScope>>     ScopesGet(string operatorGroupId,   RequestParameters parameters = null);
		Task<MqttResult<IList<EntityScope>>>     ScopesGet(IEnumerable<string> operatorGroupsIds, RequestParameters parameters = null);
		Task<MqttResult<EntitiesScopesSetResponse>>    ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);
	}
}
