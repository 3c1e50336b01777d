/*
 * Acts as a client for a remote endpoint named "security_manager", bound to the security API
 * signature for an optional node. Each method sends one command and awaits the reply as an
 * MqttResult, with optional request parameters. The command is either an arguments object or a
 * fixed command name. Some methods return the whole response payload. Others pass a selector to
 * AsMqttResult that pulls out a single item or a list. The Guid overloads turn their ids into
 * strings and delegate to the string overloads, so only those build the template-get command.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Security;
using Brivimex.Service;
using Brivimex.Segment.Service.Storage.Security.Commands;
using Brivimex.Segment.Service.Storage.Security.Dto;
using Brivimex.Segment.Service.Storage.Security.Events;
using Brivimex;
using System.Linq;
using System;

namespace Brivimex.Segment.Service.Storage
{
    internal class StorageSecurityServiceClient : RemoteEndpoint, IStorageSecurityServiceClient
    {
        public StorageSecurityServiceClient(IServiceContext context, string? node = null, ILogger<IStorageSecurityServiceClient>? logger = null)
            : base(context, SecurityAPI.Signature.WithNode(node), "security_manager", logger)
        {
            // The three subscriptions are created once, from the inherited Events, and exposed
            // through get-only properties, so every reader of this client instance shares the same
            // subscription objects.
            ScopesAdded = Events.CreateTypedSubscription<ScopesAddedEvent>();
            ScopesModified = Events.CreateTypedSubscription<ScopesModifiedEvent>();
            SecuritySettingsModified = Events.CreateTypedSubscription<SecuritySettingsModifiedEvent>();
        }
        public IDeliverySubscription<ScopesAddedEvent> ScopesAdded { get; }
 
        public IDeliverySubscription<ScopesModifiedEvent> ScopesModified { get; }
 
        public IDeliverySubscription<SecuritySettingsModifiedEvent> SecuritySettingsModified { get; }
 
        public async Task<MqttResult<ScopesListResponse>> List(Pagination? pagination = null, RequestParameters? parameters = null)
        {
            return await Command(new ScopesListArguments(pagination), parameters).AsMqttResult<ScopesListResponse>();
        }
 
        public async Task<MqttResult<ScopeDto>> Add(ScopeAddDto item, RequestParameters? parameters = null)
        {
            // The response carries a list even for one added scope; the selector keeps its first
            // element. If Items is null or empty, the ?. and FirstOrDefault make the result value
            // null rather than throwing. For example, a reply with two items yields the first.
            return await Command(new ScopesAddArguments(item), parameters).AsMqttResult(delivery => delivery.GetPayload<ScopesAddResponse>().Items?.FirstOrDefault());
        }
 
        public async Task<MqttResult<IList<ScopeDto>>> Add(IEnumerable<ScopeAddDto> items, RequestParameters? parameters = null)
        {
            // Unlike the single-item overload, Items is not null-propagated here; it is passed
            // through EmptyIfNull before becoming the IList result.
            return await Command(new ScopesAddArguments(items), parameters).AsMqttResult(delivery => delivery.GetPayload<ScopesAddResponse>().Items.EmptyIfNull());
        }
 
        public async Task<MqttResult<ScopesModifyResponse>> Modify(ScopeDto item, RequestParameters? parameters = null)
        {
            // Both Modify overloads return the raw ScopesModifyResponse, with no projection of the
            // modified items.
            return await Command(new ScopesModifyArguments(item), parameters).AsMqttResult<ScopesModifyResponse>();
        }
 
        public async Task<MqttResult<ScopesModifyResponse>> Modify(IEnumerable<ScopeDto> items, RequestParameters? parameters = null)
        {
            return await Command(new ScopesModifyArguments(items), parameters).AsMqttResult<ScopesModifyResponse>();
        }
        public async Task<MqttResult<SecuritySettingsDto>> SecuritySettingsGet(RequestParameters? parameters = null)
        {
            // With no arguments object to send, the command is named by a plain string, and only
            // the response's Item is returned.
            return await Command("security_settings_get", parameters).AsMqttResult(delivery => delivery.GetPayload<SecuritySettingsGetResponse>().Item);
        }
 
        public async Task<MqttResult<SecuritySettingsSetResponse>> SecuritySettingsSet(SecuritySettingsDto item, RequestParameters? parameters = null)
        {
            return await Command(new SecuritySettingsSetArguments(item), parameters).AsMqttResult<SecuritySettingsSetResponse>();
        }
 
        public async Task<MqttResult<SecuritySettingsSchemaGetResponse>> SecuritySettingsSchemaGet(RequestParameters? parameters = null)
        {
            // Also sent by plain command name, but here the full schema response payload is
            // returned.
            return await Command("security_settings_schema_get", parameters).AsMqttResult<SecuritySettingsSchemaGetResponse>();
        }
 
        public async Task<MqttResult<PermissionsTemplatesListResponse>> PermissionsTemplatesList(Pagination? pagination = null, RequestParameters? parameters = null)
        {
            return await Command(new PermissionsTemplatesListArguments(pagination), parameters).AsMqttResult<PermissionsTemplatesListResponse>();
        }
 
        public async Task<MqttResult<PermissionTemplateDto>> PermissionsTemplatesGet(Guid permissionTemplateId, RequestParameters? parameters = null)
        {
            // Guid.ToString() uses the default "D" format, 32 hex digits in hyphenated groups,
            // before reaching the string overload.
            return await PermissionsTemplatesGet(permissionTemplateId.ToString(), parameters);
        }
 
        public async Task<MqttResult<IList<PermissionTemplateDto>>> PermissionsTemplatesGet(IEnumerable<Guid> permissionsTemplatesIds, RequestParameters? parameters = null)
        {
            // Select is lazy, so the Guids are converted to strings only when the resulting
            // sequence is enumerated by whatever consumes it.
            return await PermissionsTemplatesGet(permissionsTemplatesIds.Select(x => x.ToString()), parameters);
        }
 
        public async Task<MqttResult<PermissionTemplateDto>> PermissionsTemplatesGet(string permissionTemplateId, RequestParameters? parameters = null)
        {
            // Same first-or-null projection as the single Add: a missing or empty Items list gives
            // a null template, not an exception.
            return await Command(new PermissionsTemplatesGetArguments(permissionTemplateId), parameters).AsMqttResult(delivery => delivery.GetPayload<PermissionsTemplatesGetResponse>().Items?.FirstOrDefault());
        }
 
        public async Task<MqttResult<IList<PermissionTemplateDto>>> PermissionsTemplatesGet(IEnumerable<string> permissionsTemplatesIds, RequestParameters? parameters = null)
        {
            // The list form uses EmptyIfNull on Items instead of the ?. used by the single-id
            // form.
            return await Command(new PermissionsTemplatesGetArguments(permissionsTemplatesIds), parameters).AsMqttResult(delivery => delivery.GetPayload<PermissionsTemplatesGetResponse>().Items.EmptyIfNull());
        }
    }
}
