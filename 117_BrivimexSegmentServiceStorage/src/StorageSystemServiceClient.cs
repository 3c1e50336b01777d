/*
 * Client side of the storage system API: each method sends one command through the inherited
 * Command call and turns the reply delivery into a typed MqttResult. Read methods send a command
 * name string and unwrap the Item of the matching response payload. Write methods send an
 * arguments object and return the whole set response. The three Mifare change events are typed
 * subscriptions created once in the constructor from the inherited Events, before the client is
 * initialized. The endpoint is identified by the SystemAPI signature bound to a node, and the API
 * property reads its metadata from the SystemAPI type.
 */
using Brivimex.API.Metadata;
using Brivimex.API;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using System;
using Brivimex.Segment.Service.Storage.System;
using Brivimex.Mifare;
using Brivimex.Segment.Service.Storage.System.Commands.Mifare;
using Brivimex.Segment.Service.Storage.System.Events;
using Brivimex.Segment.Service.Storage.System.Commands.QR;
using Brivimex.QR.Abstractions;

namespace Brivimex.Segment.Service.Storage
{
    /// <summary>
    /// Exposed to callers only through IStorageSystemServiceClient; the factory is the place that
    /// constructs it.
    /// </summary>
    internal class StorageSystemServiceClient : RemoteEndpoint, IStorageSystemServiceClient, IRemoteEndpoint
    {
        /// <summary>
        /// A null node is handed to WithNode as is. The factory passes either a caller-chosen node
        /// or the context's own node. The logger defaults to null.
        /// </summary>
        public StorageSystemServiceClient(IServiceContext context, string node = null, ILogger<IStorageSystemServiceClient> logger = null)
            : base(context, SystemAPI.Signature.WithNode(node), "system_manager", logger)
        {            
            // Subscriptions are built here rather than lazily, so each get-only property returns
            // the same instance for the client's whole lifetime.
            MifareSecuritySettingsModified = Events.CreateTypedSubscription<MifareSecuritySettingsModifiedEvent>();
            MifareWorkingModeSettingsModified = Events.CreateTypedSubscription<MifareWorkingModeSettingsModifiedEvent>();
            MifarePersonalizationSettingsModified = Events.CreateTypedSubscription<MifarePersonalizationSettingsModifiedEvent>();
        }

        /// <summary>
        /// The expression body means FromType is called on every read of API; no value is cached in
        /// this class.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<SystemAPI>();
        public IDeliverySubscription<MifareSecuritySettingsModifiedEvent> MifareSecuritySettingsModified { get; }
        public IDeliverySubscription<MifareWorkingModeSettingsModifiedEvent> MifareWorkingModeSettingsModified { get; }
        public IDeliverySubscription<MifarePersonalizationSettingsModifiedEvent> MifarePersonalizationSettingsModified { get; }

        public async Task<MqttResult<MifareReadSettings>> MifareWorkingModeSettingsGet(RequestParameters parameters = null)
        {
            // The null-conditional ?.Item gives a null value instead of throwing when GetPayload
            // returns null. Callers of every getter here must allow for a result whose value is
            // null.
            return await Command("mifare_working_mode_settings_get", parameters).AsMqttResult(delivery => delivery.GetPayload<MifareWorkingModeSettingsGetResponse>()?.Item);
        }                

        public async Task<MqttResult<MifareSecuritySettings>> MifareSecuritySettingsGet(RequestParameters parameters = null)
        {
            return await Command("mifare_security_settings_get", parameters).AsMqttResult(delivery => delivery.GetPayload<MifareSecuritySettingsGetResponse>()?.Item);
        }

        /// <summary>
        /// Unlike the other setters, this one takes no settings object. It sends the command by
        /// name with only the request parameters. Here parameters has no default, so callers must
        /// pass it explicitly.
        /// </summary>
        public async Task<MqttResult<MifareSecuritySettingsSetResponse>> MifareSecuritySettingsSetup(RequestParameters parameters)
        {
            return await Command("mifare_security_settings_setup", parameters).AsMqttResult<MifareSecuritySettingsSetResponse>();
            
        }

        /// <summary>
        /// Setters wrap the settings in an arguments object, so the command is chosen by that type
        /// rather than by a name string here. The whole set response is returned, not an unwrapped
        /// item.
        /// </summary>
        public async Task<MqttResult<MifareWorkingModeSettingsSetResponse>> MifareWorkingModeSettingsSet(MifareReadSettings settings, RequestParameters parameters = null)
        {
            return await Command(new MifareWorkingModeSettingsSetArguments(settings), parameters).AsMqttResult<MifareWorkingModeSettingsSetResponse>();            
        }

        public async Task<MqttResult<MifareSecuritySettingsSetResponse>> MifareSecuritySettingsSet(MifareSecuritySettings settings, RequestParameters parameters = null)
        {
            return await Command(new MifareSecuritySettingsSetArguments(settings), parameters).AsMqttResult<MifareSecuritySettingsSetResponse>();
        }

        public async Task<MqttResult<MifarePersonalization>> MifarePersonalizationSettingsGet(RequestParameters parameters = null)
        {
            return await Command("mifare_personalization_settings_get", parameters).AsMqttResult(delivery => delivery.GetPayload<MifarePersonalizationSettingsGetResponse>()?.Item);
        }

        public async Task<MqttResult<MifarePersonalizationSettingsSetResponse>> MifarePersonalizationSettingsSet(MifarePersonalization settings, RequestParameters parameters = null)
        {
            return await Command(new MifarePersonalizationSettingsSetArguments(settings), parameters).AsMqttResult<MifarePersonalizationSettingsSetResponse>();
        }
        
        /// <summary>
        /// The three QR code generators differ only in command name and response type. Each returns
        /// the generated QRCode taken from the response Item.
        /// </summary>
        public async Task<MqttResult<QRCode>> QRCodeForChangeKeyFromDefaultToCurrentGenerate(RequestParameters parameters = null)
        {
            return await Command("qr_code_for_change_key_from_default_to_current_generate", parameters).AsMqttResult(delivery => delivery.GetPayload<QRCodeForChangeKeyFromDefaultToCurrentResponse>()?.Item);
        }

        public async Task<MqttResult<QRCode>> QRCodeForChangeKeyFromCurrentToDefaultGenerate(RequestParameters parameters = null)
        {
            return await Command("qr_code_for_change_key_from_current_to_default_generate", parameters).AsMqttResult(delivery => delivery.GetPayload<QRCodeForChangeKeyFromCurrentToDefaultResponse>()?.Item);
        }

        public async Task<MqttResult<QRCode>> QRCodeForReaderConfigurationGenerate(RequestParameters parameters = null)
        {
            return await Command("qr_code_for_reader_configuration_generate", parameters).AsMqttResult(delivery => delivery.GetPayload<QRCodeForReaderConfigurationResponse>()?.Item);
        }

        public async Task<MqttResult<ReaderConfiguration>> QRReaderConfigurationGet(RequestParameters parameters = null)
        {
            return await Command("qr_reader_configuration_get", parameters).AsMqttResult(delivery => delivery.GetPayload<QRReaderConfigurationGetResponse>()?.Item);
        }

        /// <summary>
        /// The default and the current secure key come from separate commands that share the
        /// SecureKey result type.
        /// </summary>
        public async Task<MqttResult<SecureKey>> QRSecureKeyDefaultGet(RequestParameters parameters = null)
        {
            return await Command("qr_secure_key_default_get", parameters).AsMqttResult(delivery => delivery.GetPayload<QRSecureKeyDefaultGetResponse>()?.Item);
        }

        public async Task<MqttResult<SecureKey>> QRSecureKeyGet(RequestParameters parameters = null)
        {
            return await Command("qr_secure_key_get", parameters).AsMqttResult(delivery => delivery.GetPayload<QRSecureKeyGetResponse>()?.Item);
        }

        public async Task<MqttResult<QRReaderConfigurationSetResponse>> QRReaderConfigurationSet(QRReaderConfigurationSetArguments arguments, RequestParameters parameters = null)
        {
            // A fresh arguments object is built from arguments.Item, so only Item from the
            // caller's instance is sent. A null arguments throws NullReferenceException before any
            // command goes out.
            return await Command(new QRReaderConfigurationSetArguments(arguments.Item), parameters).AsMqttResult<QRReaderConfigurationSetResponse>();
        }

        public async Task<MqttResult<QRSecureKeySetResponse>> QRSecureKeySet(QRSecureKeySetArguments arguments, RequestParameters parameters = null)
        {
            return await Command(new QRSecureKeySetArguments(arguments.Item), parameters).AsMqttResult<QRSecureKeySetResponse>();
        }
    }
}
