/*
 * Declares the contract for a remote file manager reached through the Brivimex.Bus.Mqtt types: a
 * set of event subscriptions plus request methods. Every request method is asynchronous, returns
 * its payload wrapped in MqttResult, and takes an optional RequestParameters as its last argument.
 * Several operations come in pairs, a plural form that takes a collection of names, paths or DTOs
 * and returns a batch response type, and a singular form that takes one item and returns a
 * FileDto. No behaviour is fixed here; implementations decide how each call is carried out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.FileManager.Commands;
using Brivimex.Service.FileManager.Dto;
using Brivimex.Service.FileManager.Events;


namespace Brivimex.Service.FileManager
{
    public interface IFileManagerClient : IRemoteEndpoint
    {        
        #region Events
        /// <summary>
        /// Each property is a subscription for one kind of file event, typed by its event class,
        /// e.g. FilesUploadedEvent for uploads.
        /// </summary>
        IDeliverySubscription<FilesDeletedEvent> FilesDeleted { get; }
        IDeliverySubscription<FilesUploadedEvent> FilesUploaded { get; }       
        IDeliverySubscription<FilesRegisteredEvent> FilesRegistered { get; }        
        IDeliverySubscription<FilesUnegisteredEvent> FilesUnregistered { get; }        
        IDeliverySubscription<FilesDownloadedEvent> FilesDownloaded { get; }
        #endregion

        #region Comands
        Task<MqttResult<FilesListResponse>> FilesList(FilesListArguments arguments = null, RequestParameters parameters = null);
        Task<MqttResult<FilesGetResponse>> FilesGet(IEnumerable<String> names, RequestParameters parameters = null);        
        Task<MqttResult<FileDto>> FileGet(String name, RequestParameters parameters = null);        
        /// <summary>
        /// Three overloads: no filter, a single category, or a collection of categories.
        /// </summary>
        Task<MqttResult<FilesVirtualDirectoriesGetResponse>> FilesVirtualDirectoriesGet(RequestParameters parameters = null);       
        Task<MqttResult<FilesVirtualDirectoriesGetResponse>> FilesVirtualDirectoriesGet(String category, RequestParameters parameters = null);       
        Task<MqttResult<FilesVirtualDirectoriesGetResponse>> FilesVirtualDirectoriesGet(IEnumerable<String> categories, RequestParameters parameters = null);        
        Task<MqttResult<FilesQueryResponse>> FilesQuery(FilesQueryArguments arguments, RequestParameters parameters = null);        
        Task<MqttResult<FilesRegisterResponse>> FilesRegister(IEnumerable<FileRegisterDto> items, RequestParameters parameters = null);        
        Task<MqttResult<FileDto>> FileRegister(FileRegisterDto register, RequestParameters parameters = null);        
        /// <summary>
        /// Registration accepts a full FileRegisterDto, a bare path, or a path together with
        /// FileTraits.
        /// </summary>
        Task<MqttResult<FileDto>> FileRegister(String path, RequestParameters parameters = null);        
        Task<MqttResult<FileDto>> FileRegister(String path, FileTraits traits, RequestParameters parameters = null);        
        Task<MqttResult<FilesRegisterResponse>> FilesRegister(IEnumerable<String> paths, RequestParameters parameters = null);
        Task<MqttResult<FilesUnregisterResponse>> FilesUnregister(IEnumerable<String> names, RequestParameters parameters = null);        
        Task<MqttResult<FileDto>> FileUnregister(String name, RequestParameters parameters = null);        
        Task<MqttResult<FilesDeleteResponse>> FilesDelete(IEnumerable<String> names, RequestParameters parameters = null);        
        Task<MqttResult<FileDto>> FileDelete(String name, RequestParameters parameters = null);        
        /// <summary>
        /// File contents are either written into a caller-supplied stream or saved to
        /// destinationPath; both forms also return the file's FileDto.
        /// </summary>
        Task<MqttResult<FileDto>> FileReceive(String name, Stream outputStream, RequestParameters parameters = null);        
        Task<MqttResult<FileDto>> FileReceive(String name, String destinationPath, RequestParameters parameters = null);
        #endregion
    }
}
