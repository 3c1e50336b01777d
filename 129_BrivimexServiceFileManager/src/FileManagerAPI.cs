/*
 * Root of the file_manager API description, declared partial so that its command and event
 * catalogues live in sibling files. ApiEndpoint ties the name file_manager to the base path
 * /sys/files.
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
    [ApiEndpoint(Name, FileManagerAPI.SignatureBase)]
    [Title]
    [Description]
    public abstract partial class FileManagerAPI
    {
        /* Constants
         * -------------------------- */
        public const String Name = "file_manager";
        public const String SignatureBase = "/sys/files";
        /// <summary>
        /// Assigning the string constant relies on an implicit conversion from String to
        /// EndpointSignature.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;


        /* Constructors
         * -------------------------- */
        protected FileManagerAPI() 
        {
        }


        /* Attributes
         * -------------------------- */
        public class TitleAttribute : TitleLocalizedAttribute
        {
            /// <summary>
            /// Being nested in FileManagerAPI, this class is what the bare [Title] resolves to on
            /// this class and on its nested Commands and Events. There it supplies localized text
            /// from the FileManagerAPITitle resource.
            /// </summary>
            public TitleAttribute() : base(typeof(Resources.FileManagerAPITitle))
            {
            }
        }

        public class DescriptionAttribute : DescriptionLocalizedAttribute
        {
            /// <summary>
            /// Resolves bare [Description] inside FileManagerAPI in the same way, using the
            /// FileManagerAPIDescription resource.
            /// </summary>
            public DescriptionAttribute() : base(typeof(Resources.FileManagerAPIDescription))
            {
            }
        }
    }
}
