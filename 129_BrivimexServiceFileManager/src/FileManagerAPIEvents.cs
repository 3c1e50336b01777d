/*
 * Catalogue of the five events that file_manager publishes. Each constant is an event name, and
 * ApiReturn ties it to the payload class that carries it. All five are placed in the Verbalized
 * category and marked with EventIsVerbalized, and each value equals the Name attribute of its
 * payload class.
 */
using System;
using System.ComponentModel;

using Brivimex;
using Brivimex.API;
using Brivimex.Event;
using Brivimex.Event.Verbalized;

using Brivimex.Service.FileManager.Events;

namespace Brivimex.Service.FileManager
{
    public abstract partial class FileManagerAPI
    {
        /* Constants
         * -------------------------- */
        [ApiEvents]
        public abstract class Events
        {
            [ApiReturn(typeof(FilesRegisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Verbalized)]
            [EventIsVerbalized]
            public const String FilesRegistered = "files_registered";


            /// <summary>
            /// The value files_unregistered matches the Name attribute on FilesUnegisteredEvent;
            /// the member name is used as written.
            /// </summary>
            [ApiReturn(typeof(FilesUnegisteredEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Verbalized)]
            [EventIsVerbalized]
            public const String FilesUnegistered = "files_unregistered";

            [ApiReturn(typeof(FilesDeletedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Verbalized)]
            [EventIsVerbalized]
            public const String FilesDeleted = "files_deleted";

            [ApiReturn(typeof(FilesUploadedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Verbalized)]
            [EventIsVerbalized]
            public const String FilesUploaded = "files_uploaded";

            /// <summary>
            /// It is the only event whose payload holds FileDigestDto records rather than the full
            /// FileDto.
            /// </summary>
            [ApiReturn(typeof(FilesDownloadedEvent))]
            [Title]
            [Description]
            [EventCategory(EventCategoryType.Verbalized)]
            [EventIsVerbalized]
            public const String FilesDownloaded = "files_downloaded";
        }
    }
}
