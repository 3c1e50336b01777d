/*
 * Declares the client contract for a storage security service on the MQTT bus. It offers three
 * event subscriptions and asynchronous commands for scopes, security settings and their schema,
 * and permission templates. Every command returns a Task of MqttResult and takes an optional
 * RequestParameters that defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.Security.Events;
using Brivimex.Segment.Service.Storage.Security.Commands;
using Brivimex.Segment.Service.Storage.Security.Dto;

namespace Brivimex.Segment.Service.Storage
{
    public interface IStorageSecurityServiceClient
    {
        /// <summary>
        /// Subscriptions have only getters, so the interface gives no way to replace one.
        /// </summary>
        IDeliverySubscription<ScopesAddedEvent> ScopesAdded { get; }
        IDeliverySubscription<ScopesModifiedEvent> ScopesModified { get; }
        IDeliverySubscription<SecuritySettingsModifiedEvent> SecuritySettingsModified { get; }

        /// <summary>
        /// Paging and request parameters are both optional, so a caller may pass neither.
        /// </summary>
        Task<MqttResult<ScopesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null);
        Task<MqttResult<ScopeDto>> Add(ScopeAddDto item, RequestParameters parameters = null);
        Task<MqttResult<IList<ScopeDto>>> Add(IEnumerable<ScopeAddDto> items, RequestParameters parameters = null);
        /// <summary>
        /// Unlike Add, both Modify overloads return ScopesModifyResponse, so a single change comes
        /// back in the batch response shape.
        /// </summary>
        Task<MqttResult<ScopesModifyResponse>> Modify(ScopeDto item, RequestParameters parameters = null);
        Task<MqttResult<ScopesModifyResponse>> Modify(IEnumerable<ScopeDto> items, RequestParameters parameters = null);
        Task<MqttResult<SecuritySettingsDto>> SecuritySettingsGet(RequestParameters parameters = null);
        Task<MqttResult<SecuritySettingsSetResponse>> SecuritySettingsSet(SecuritySettingsDto item, RequestParameters parameters = null);
        Task<MqttResult<SecuritySettingsSchemaGetResponse>> SecuritySettingsSchemaGet(RequestParameters parameters = null);
        Task<MqttResult<PermissionsTemplatesListResponse>> PermissionsTemplatesList(Pagination pagination = null, RequestParameters parameters = null);
        /// <summary>
        /// Templates can be fetched by Guid or string id, each with a single and a batch overload.
        /// </summary>
        Task<MqttResult<PermissionTemplateDto>> PermissionsTemplatesGet(Guid permissionTemplateId, RequestParameters parameters = null);
        Task<MqttResult<IList<PermissionTemplateDto>>> PermissionsTemplatesGet(IEnumerable<Guid> permissionsTemplatesIds, RequestParameters parameters = null);
        Task<MqttResult<PermissionTemplateDto>> PermissionsTemplatesGet(string permissionTemplateId, RequestParameters parameters = null);
        Task<MqttResult<IList<PermissionTemplateDto>>> PermissionsTemplatesGet(IEnumerable<string> permissionsTemplatesIds, RequestParameters parameters = null);
    }
}
