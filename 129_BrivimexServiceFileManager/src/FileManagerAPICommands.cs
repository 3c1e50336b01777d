/*
 * Catalogue of the file_manager commands. Each string constant is a command name, and its
 * attributes declare the argument type sent with it, the response type returned, and localized
 * title and description. The class is abstract and holds only constants. The values equal the Name
 * attributes on the payload classes, for example files_delete on FilesDeleteArguments and
 * FilesDeleteResponse, so a renamed command needs the matching payload attributes changed too.
 */
using Newtonsoft.Json;

using System;
using System.ComponentModel;
using System.Json.Serialization.ISO8601;

using Brivimex;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Brivimex.Filter;
using Brivimex.Scheduler;

using Brivimex.Service.FileManager.Dto;
using Brivimex.Service.FileManager.Events;
using Brivimex.Service.FileManager.Filters;
using Brivimex.Service.FileManager.Commands;


namespace Brivimex.Service.FileManager
{
    public abstract partial class FileManagerAPI
    {
        /* Constants
         * -------------------------- */

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// It is the only command here with no ApiArgument. Its title comes from the shared
            /// BaseAPITitle resource instead of the nested Title attribute.
            /// </summary>
            [ApiReturn(typeof(EntityFilterSchemaGetResponse))]
            [TitleLocalized(typeof(Brivimex.API.Resources.BaseAPITitle))]
            public const String FilterSchemaGet = "filter_schema_get";

            [ApiArgument(typeof(FilesListArguments))]
            [ApiReturn(typeof(FilesListResponse))]
            [Title]
            [Description]
            public const String FilesList = "files_list";

            /// <summary>
            /// It is the only ApiArgument here given a second argument, true; the other commands
            /// use the single-argument form.
            /// </summary>
            [ApiArgument(typeof(FilesVirtualDirectoriesGetArguments), true)]
            [ApiReturn(typeof(FilesVirtualDirectoriesGetResponse))]
            [Title]
            [Description]
            public const String FilesVirtualDirectoriesGet = "files_virtual_directories_get";

            /// <summary>
            /// FilesGetArguments derives from EntityNames, so files_get selects files by name, with
            /// the same argument shape as files_delete.
            /// </summary>
            [ApiArgument(typeof(FilesGetArguments))]
            [ApiReturn(typeof(FilesGetResponse))]
            [Title]
            [Description]
            public const String FilesGet = "files_get";

            [ApiArgument(typeof(FilesQueryArguments))]
            [ApiReturn(typeof(FilesQueryResponse))]
            [Title]
            [Description]
            public const String FilesQuery = "files_query";

            [ApiArgument(typeof(FilesRegisterArguments))]
            [ApiReturn(typeof(FilesRegisterResponse))]
            [Title]
            [Description]
            public const String FilesRegister = "files_register";

            [ApiArgument(typeof(FilesUnregisterArguments))]
            [ApiReturn(typeof(FilesUnregisterResponse))]
            [Title]
            [Description]
            public const String FilesUnregister = "files_unregister";

            /// <summary>
            /// The value files_delete matches the Name attribute on both FilesDeleteArguments and
            /// FilesDeleteResponse.
            /// </summary>
            [ApiArgument(typeof(FilesDeleteArguments))]
            [ApiReturn(typeof(FilesDeleteResponse))]
            [Title]
            [Description]
            public const String FilesDelete = "files_delete";
        }
    }
}
