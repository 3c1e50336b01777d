/*
 * Declares the contract of a remote visitor-control endpoint reached over an MQTT bus. It offers
 * typed event subscriptions for changes to visitor requests, entity scopes and backups. It also
 * offers request methods, each sending a command and returning its typed reply. Every request
 * method takes its own arguments type and optional RequestParameters. All but one return an
 * MqttResult wrapper, which callers check or unwrap themselves.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.VisitorControl.Commands;
using Brivimex.Service.VisitorControl.Dto;
using Brivimex.Service.VisitorControl.Events;

namespace Brivimex.Service.VisitorControl
{    
    public interface IVisitorControlClient : IRemoteEndpoint
    {
        /// <summary>
        /// There is one subscription per event type; callers attach to the property that matches
        /// the event they need.
        /// </summary>
        IDeliverySubscription<VisitorRequestsModifiedEvent> VisitorRequestsModified { get; }

        IDeliverySubscription<VisitorRequestsRegisteredEvent> VisitorRequestsRegistered { get; }

        IDeliverySubscription<VisitorRequestsDeletedEvent> VisitorRequestsDeleted { get; }

        IDeliverySubscription<VisitorRequestsStateChangedEvent> VisitorRequestStateChanged { get; }

        IDeliverySubscription<EntityScopesModifiedEvent> EntityScopesModified { get; }

        IDeliverySubscription<BackupCreatedEvent> BackupCreated { get; }
        
        IDeliverySubscription<BackupRestoredEvent> BackupRestored { get; }


        Task<MqttResult<VisitorRequestsListResponse>> 
               VisitorRequestsList(
                VisitorRequestsListArguments arguments,
                RequestParameters parameters = null);


        /// <summary>
        /// Get, Register and Delete return the affected requests as a plain list instead of a
        /// response object.
        /// </summary>
        Task<MqttResult<IList<VisitorRequestDto>>> 
            VisitorRequestsGet(
                VisitorRequestsGetArguments arguments,
                RequestParameters parameters = null);


        Task<MqttResult<IList<VisitorRequestDto>>> 
            VisitorRequestsRegister(
                VisitorRequestsRegisterArguments arguments,
                RequestParameters parameters = null);


        Task<MqttResult<VisitorRequestsCompleteResponse>>
            VisitorRequestsComplete(
                VisitorRequestsCompleteArguments arguments,
                RequestParameters parameters = null);


        Task<MqttResult<VisitorRequestsModifyResponse>>
            VisitorRequestsModify(
                VisitorRequestsModifyArguments arguments,
                RequestParameters parameters = null);


        Task<MqttResult<IList<VisitorRequestDto>>>
            VisitorRequestsDelete(
                VisitorRequestsDeleteArguments arguments,
                RequestParameters parameters = null);


        Task<MqttResult<VisitorRequestsQueryResponse>>
            VisitorRequestsQuery(
                VisitorRequestsQueryArguments arguments,
                RequestParameters parameters = null);


        /// <summary>
        /// Unlike the other methods, this one returns the merged list directly rather than an
        /// MqttResult, because it reads several query pages and gathers their items.
        /// </summary>
        Task<IList<VisitorRequestDto>> 
            AllVisitorRequestsByBatchesQuery(
                VisitorRequestsQueryArguments arguments,
                RequestParameters parameters = null);

        Task<MqttResult<IList<EntityScope>>>
            VisitorRequestsScopesGet(
                EntitiesScopesGetArguments arguments,
                RequestParameters parameters = null);

        Task<MqttResult<EntitiesScopesSetResponse>> 
            VisitorRequestsScopesSet(
                EntitiesScopesSetArguments arguments,
                RequestParameters parameters = null);


        /// <summary>
        /// Only Backup lets its arguments default to null, so it can be called with no input at
        /// all.
        /// </summary>
        Task<MqttResult<BackupResponse>> Backup(
            BackupArguments arguments = null,
            RequestParameters parameters = null);

        Task<MqttResult<BackupRestoreResponse>> BackupRestore(
            BackupRestoreArguments arguments,
            RequestParameters parameters = null);
    }
}
