/*
 * Sends file-manager commands through the inherited Command method and turns each reply into a
 * typed MqttResult. It also exposes five event subscriptions, which are created once in the
 * constructor. Single-item methods wrap one name or DTO in the plural argument type and pick the
 * first item of the plural response. FileReceive first looks a file up by name, then reads the
 * returned path from the local disk. For that reason it works only when the client targets the
 * same node as its service context.
 */
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.FileManager.Commands;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Service.FileManager.Events;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Service.FileManager
{
    internal class FileManagerClient: RemoteEndpoint, IFileManagerClient
    {
        /// <summary>
        /// The node is merged into the API signature given to the base class, along with
        /// "file_manager"; FileReceive later compares that signature's node with the context's own
        /// node.
        /// </summary>
        public FileManagerClient(IServiceContext context, string node = null, ILogger<FileManagerClient> logger = null)
            : base(context, FileManagerAPI.Signature.WithNode(node), "file_manager", logger)
        {
            // The properties are get-only, so these subscription objects stay the same for the
            // client's whole lifetime.
            FilesRegistered = Events.CreateTypedSubscription<FilesRegisteredEvent>();
            FilesUnregistered = Events.CreateTypedSubscription<FilesUnegisteredEvent>();
            FilesDownloaded = Events.CreateTypedSubscription<FilesDownloadedEvent>();
            FilesDeleted = Events.CreateTypedSubscription<FilesDeletedEvent>();
            FilesUploaded = Events.CreateTypedSubscription<FilesUploadedEvent>();
        }

        /// <summary>
        /// Expression-bodied, so FromType runs again on every read of the property.
        /// </summary>
        public override IApiEndpointMetadata API => ApiMetadata.FromType<FileManagerAPI>();

        public IDeliverySubscription<FilesDeletedEvent> FilesDeleted { get; }

        public IDeliverySubscription<FilesUploadedEvent> FilesUploaded { get; }

        public IDeliverySubscription<FilesRegisteredEvent> FilesRegistered { get; }

        public IDeliverySubscription<FilesUnegisteredEvent> FilesUnregistered { get; }

        public IDeliverySubscription<FilesDownloadedEvent> FilesDownloaded { get; }

        /// <summary>
        /// Arguments may be null; they are passed to Command unchanged.
        /// </summary>
        public Task<MqttResult<FilesListResponse>> FilesList(FilesListArguments arguments = null, RequestParameters parameters = null)
            => Command(arguments, parameters).AsMqttResult<FilesListResponse>();

        public Task<MqttResult<FilesGetResponse>> FilesGet(IEnumerable<string> names, RequestParameters parameters = null)
            => Command(new FilesGetArguments(names), parameters).AsMqttResult<FilesGetResponse>();

        /// <summary>
        /// Reuses the plural files-get command for one name; the converter yields null when the
        /// payload or its Items is missing, and also when Items is empty.
        /// </summary>
        public Task<MqttResult<FileDto>> FileGet(string name, RequestParameters parameters = null)
            => Command(new FilesGetArguments(name), parameters).AsMqttResult<FileDto>(delivery => delivery.GetPayload<FilesGetResponse>()?.Items?.FirstOrDefault());

        /// <summary>
        /// With no arguments object to derive the command from, this overload passes the command
        /// name as a string.
        /// </summary>
        public Task<MqttResult<FilesVirtualDirectoriesGetResponse>> FilesVirtualDirectoriesGet(RequestParameters parameters = null)
            => Command("files_virtual_directories_get", parameters).AsMqttResult<FilesVirtualDirectoriesGetResponse>();

        public Task<MqttResult<FilesVirtualDirectoriesGetResponse>> FilesVirtualDirectoriesGet(string category, RequestParameters parameters = null)
            => Command(new FilesVirtualDirectoriesGetArguments(category), parameters).AsMqttResult<FilesVirtualDirectoriesGetResponse>();

        public Task<MqttResult<FilesVirtualDirectoriesGetResponse>> FilesVirtualDirectoriesGet(IEnumerable<string> categories, RequestParameters parameters = null)
            => Command(new FilesVirtualDirectoriesGetArguments(categories), parameters).AsMqttResult<FilesVirtualDirectoriesGetResponse>();

        public Task<MqttResult<FilesQueryResponse>> FilesQuery(FilesQueryArguments arguments, RequestParameters parameters = null)
            => Command(arguments, parameters).AsMqttResult<FilesQueryResponse>();

        public Task<MqttResult<FilesRegisterResponse>> FilesRegister(IEnumerable<FileRegisterDto> items, RequestParameters parameters = null)
            => Command(new FilesRegisterArguments(items), parameters).AsMqttResult<FilesRegisterResponse>();

        public Task<MqttResult<FileDto>> FileRegister(FileRegisterDto register, RequestParameters parameters = null)
            => Command(new FilesRegisterArguments(register), parameters).AsMqttResult<FileDto>(delivery => delivery.GetPayload<FilesRegisterResponse>()?.Items?.FirstOrDefault());

        /// <summary>
        /// With two arguments, this call binds to the three-parameter overload, so traits are null.
        /// </summary>
        public Task<MqttResult<FileDto>> FileRegister(string path, RequestParameters parameters = null)
            => FileRegister(path, null, parameters);

        /// <summary>
        /// Traits stay null when not given, unlike the path-list overload, which gives each path a
        /// new FileTraits.
        /// </summary>
        public Task<MqttResult<FileDto>> FileRegister(string path, FileTraits traits = null, RequestParameters parameters = null)
            => Command(new FilesRegisterArguments(new FileRegisterDto { Path = path, Traits = traits }), parameters)
            .AsMqttResult<FileDto>(delivery => delivery.GetPayload<FilesRegisterResponse>()?.Items?.FirstOrDefault());

        /// <summary>
        /// Select is lazy, so the DTOs are built when the arguments are consumed; a null paths
        /// sequence makes Select throw ArgumentNullException.
        /// </summary>
        public Task<MqttResult<FilesRegisterResponse>> FilesRegister(IEnumerable<string> paths, RequestParameters parameters = null)
            => Command(new FilesRegisterArguments(paths.Select(x => new FileRegisterDto { Path = x, Traits = new FileTraits() })), parameters).AsMqttResult<FilesRegisterResponse>();

        public Task<MqttResult<FilesUnregisterResponse>> FilesUnregister(IEnumerable<string> names, RequestParameters parameters = null)
            => Command(new FilesUnregisterArguments(names), parameters).AsMqttResult<FilesUnregisterResponse>();

        /// <summary>
        /// Same single-item pattern as FileGet: the first item of the unregister response, or null.
        /// </summary>
        public Task<MqttResult<FileDto>> FileUnregister(string name, RequestParameters parameters = null)
            => Command(new FilesUnregisterArguments(name), parameters)
            .AsMqttResult<FileDto>(delivery => delivery.GetPayload<FilesUnregisterResponse>()?.Items?.FirstOrDefault());

        public Task<MqttResult<FilesDeleteResponse>> FilesDelete(IEnumerable<string> names, RequestParameters parameters = null)
            => Command(new FilesDeleteArguments(names), parameters).AsMqttResult<FilesDeleteResponse>();

        /// <summary>
        /// Same pattern for delete: the first item of the delete response, or null.
        /// </summary>
        public Task<MqttResult<FileDto>> FileDelete(string name, RequestParameters parameters = null)
            => Command(new FilesDeleteArguments(name), parameters).AsMqttResult<FileDto>(delivery => delivery.GetPayload<FilesDeleteResponse>()?.Items?.FirstOrDefault());

        /// <summary>
        /// The caller owns outputStream, which is neither rewound nor disposed; bytes are written
        /// from its current position.
        /// </summary>
        public async Task<MqttResult<FileDto>> FileReceive(string name, Stream outputStream, RequestParameters parameters = null)
        {
            if (name.IsNullOrEmpty()) throw new ArgumentNullException(nameof(name));
            if (outputStream is null) throw new ArgumentNullException(nameof(outputStream));

            // The path returned by the file manager only makes sense on the local file system, so
            // the client's node must equal the node of the service context.
            var isCurrentNode = Context.ServiceSignature.Node == Signature.Node;

            if (isCurrentNode.IsFalse()) throw new InvalidOperationException($"Operation is possible within the same node.");

            // If the lookup fails or finds no file, nothing is written to the stream.
            var downloadResult = await FileGet(name, parameters);
            if (downloadResult.IsOk && downloadResult.Data.IsNotNull())
            {
                // The using declaration closes the source file at the end of this block, after the
                // copy completes.
                using var file = File.OpenRead(downloadResult.Data.Path);
                await file.CopyToAsync(outputStream);
            }

            // Returns the lookup result as is, so callers can tell a missing file from a
            // failed request by the returned value.
            return downloadResult;
        }

        /// <summary>
        /// Checks only destinationPath here; the name is validated by the stream overload.
        /// </summary>
        public async Task<MqttResult<FileDto>> FileReceive(string name, string destinationPath, RequestParameters parameters = null)
        {
            if (destinationPath is null) throw new ArgumentNullException(nameof(destinationPath));

            // FileMode.Create creates or truncates the destination before the name is checked or
            // looked up. The file therefore exists, possibly empty, even when the inner call
            // throws or finds nothing.
            using var outputStream = File.Open(destinationPath, FileMode.Create);
            return await FileReceive(name, outputStream, parameters);
        }
    }
}
