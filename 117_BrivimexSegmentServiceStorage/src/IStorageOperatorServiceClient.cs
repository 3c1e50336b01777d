/*
 * Defines the client contract for a remote operator storage endpoint. Besides the list, query,
 * get, add, modify and delete commands that match the other storage clients, it covers validation,
 * password reset, blocking, per-operator settings and a group of OperatorCurrent commands. The
 * OperatorCurrent commands take no operator id. Many state-changing commands have a matching
 * subscription, such as Block with OperatorsBlocked. Replies are wrapped in MqttResult, and every
 * command takes an optional RequestParameters that defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Operator.Commands;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using Brivimex.Segment.Service.Storage.Operator.Events;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
	/// <summary>
	/// Extends IRemoteEndpoint, like the operator group and production calendar clients.
	/// </summary>
	public interface IStorageOperatorServiceClient : IRemoteEndpoint
	{
		/// <summary>
		/// Each kind of change has its own event type and subscription, so listeners subscribe
		/// separately to each change they care about.
		/// </summary>
		public IDeliverySubscription<OperatorsAddedEvent>                   OperatorsAdded                   { get; }
		public IDeliverySubscription<OperatorsModifiedEvent>                OperatorsModified                { get; }
		public IDeliverySubscription<OperatorsDeletedEvent>                 OperatorsDeleted                 { get; }
		/// <summary>
		/// Password changes are split into two events. One is tied to OperatorCurrentPasswordSet,
		/// and the other is tied to the PasswordReset commands.
		/// </summary>
		public IDeliverySubscription<OperatorCurrentPasswordModifiedEvent> OperatorCurrentPasswordModified { get; }
		public IDeliverySubscription<OperatorsPasswordResettedEvent>       OperatorsPasswordReseted         { get; }
		/// <summary>
		/// Blocking and unblocking publish separate events, matching the separate Block and Unblock
		/// commands.
		/// </summary>
		public IDeliverySubscription<OperatorsBlockedEvent>                 OperatorsBlocked                 { get; }
		public IDeliverySubscription<OperatorsUnblockedEvent>               OperatorsUnblocked               { get; }
		/// <summary>
		/// Settings modification and deletion events are separate. No settings-read command has an
		/// event.
		/// </summary>
		public IDeliverySubscription<OperatorsSettingsModifiedEvent>        OperatorsSettingsModified        { get; }
		public IDeliverySubscription<OperatorsSettingsDeletedEvent>         OperatorsSettingsDeleted         { get; }
		/// <summary>
		/// Connection events use singular event types, unlike the plural types above. This
		/// interface has no command that raises them.
		/// </summary>
		public IDeliverySubscription<OperatorConnectedEvent>                OperatorConnected                { get; }
		public IDeliverySubscription<OperatorDisconnectedEvent>             OperatorDisconnected             { get; }
		/// <summary>
		/// Scope changes share EntityScopesModifiedEvent with the other storage clients.
		/// </summary>
		public IDeliverySubscription<EntityScopesModifiedEvent>             ScopesModified    { get; }
		
		/// <summary>
		/// Pagination defaults to null, so List can be called bare. Query needs an arguments
		/// object.
		/// </summary>
		Task<MqttResult<OperatorsListResponse>>  List(Pagination          pagination = null, RequestParameters parameters = null);
		Task<MqttResult<OperatorsQueryResponse>> Query(OperatorsQueryArguments arguments, RequestParameters parameters = null);
		
		/// <summary>
		/// A single id yields one OperatorDto, and an enumerable yields an IList. Guid and string
		/// ids get parallel overloads.
		/// </summary>
		Task<MqttResult<OperatorDto>>            Get(Guid          operatorId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorDto>>>     Get(IEnumerable<Guid> operatorsIds, RequestParameters parameters = null);
		Task<MqttResult<OperatorDto>>            Get(string         operatorId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorDto>>>     Get(IEnumerable<string> operatorsIds, RequestParameters parameters = null);

		Task<MqttResult<OperatorDto>>            Add(OperatorAddDto          item,  RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorDto>>>     Add(IEnumerable<OperatorAddDto> items, RequestParameters parameters = null);
		
		/// <summary>
		/// Both Modify overloads return OperatorsModifyResponse, not DTOs as Add does.
		/// </summary>
		Task<MqttResult<OperatorsModifyResponse>>        Modify(OperatorModifyDto          item,  RequestParameters parameters = null);
		Task<MqttResult<OperatorsModifyResponse>> Modify(IEnumerable<OperatorModifyDto> items, RequestParameters parameters = null);
		
		Task<MqttResult<OperatorDto>>            Delete(Guid          operatorId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorDto>>>     Delete(IEnumerable<Guid> operatorsIds, RequestParameters parameters = null);
		Task<MqttResult<OperatorDto>>            Delete(string         operatorId,   RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorDto>>>     Delete(IEnumerable<string> operatorsIds, RequestParameters parameters = null);
		
		/// <summary>
		/// Validate returns OperatorsValidateResponse for both single and batch input, and no
		/// subscription in this interface corresponds to it.
		/// </summary>
		Task<MqttResult<OperatorsValidateResponse>> Validate(OperatorValidateDto          item,  RequestParameters parameters = null);
		Task<MqttResult<OperatorsValidateResponse>> Validate(IEnumerable<OperatorValidateDto> items, RequestParameters parameters = null);
		
		/// <summary>
		/// PasswordReset returns operator DTOs in the same single and list shape as Add.
		/// </summary>
		Task<MqttResult<OperatorDto>>            PasswordReset(OperatorPasswordResetDto          item,  RequestParameters parameters = null);
		Task<MqttResult<IList<OperatorDto>>>     PasswordReset(IEnumerable<OperatorPasswordResetDto> items, RequestParameters parameters = null);
		
		/// <summary>
		/// Block and Unblock take argument objects rather than single and batch overloads, and each
		/// returns its own response type.
		/// </summary>
		Task<MqttResult<OperatorsBlockResponse>>          Block              (OperatorsBlockArguments   args, RequestParameters parameters = null);
		Task<MqttResult<OperatorsUnblockResponse>>        Unblock            (OperatorsUnblockArguments args, RequestParameters parameters = null);

		/// <summary>
		/// Settings for operators are read and written through argument objects, with separate
		/// response types for get and set.
		/// </summary>
		Task<MqttResult<OperatorsSettingsGetResponse>>            SettingsGet    (OperatorsSettingsGetArguments    args, RequestParameters parameters = null);
		Task<MqttResult<OperatorsSettingsSetResponse>>     SettingsSet    (OperatorsSettingsSetArguments    args, RequestParameters parameters = null);
        /// <summary>
        /// OperatorCurrentGet and OperatorCurrentLogout take only request parameters, so nothing in
        /// the arguments names the operator.
        /// </summary>
        Task<MqttResult<OperatorCurrentGetResponse>>              OperatorCurrentGet                  (RequestParameters parameters = null);
        Task<MqttResult<OperatorDto>>                             OperatorCurrentLogout               (RequestParameters parameters = null);
        Task<MqttResult<OperatorDto>>                             OperatorCurrentPasswordSet          (OperatorCurrentPasswordSetArguments args, RequestParameters parameters = null);
		/// <summary>
		/// The current-operator settings get and delete calls both return
		/// IList&lt;CommonDataDto&gt;, while set returns its own response type.
		/// </summary>
		Task<MqttResult<IList<CommonDataDto>>>                    OperatorCurrentSettingsGet          (OperatorCurrentSettingsGetArguments args, RequestParameters parameters = null);
		Task<MqttResult<OperatorCurrentSettingsSetResponse>>      OperatorCurrentSettingsSet          (OperatorCurrentSettingsSetArguments args, RequestParameters parameters = null);
        Task<MqttResult<IList<CommonDataDto>>>                    OperatorCurrentSettingsDelete       (OperatorCurrentSettingsDeleteArguments args, RequestParameters parameters = null);

		/// <summary>
		/// Scope reads take only string ids. ScopesSet takes a single arguments object.
		/// </summary>
		Task<MqttResult<EntityScope>>     ScopesGet(string operatorId,   RequestParameters parameters = null);
		Task<MqttResult<IList<EntityScope>>>     ScopesGet(IEnumerable<string> operatorsIds, RequestParameters parameters = null);
		Task<MqttResult<EntitiesScopesSetResponse>>    ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);
	}
}
