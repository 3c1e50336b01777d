/*
 * Reply body for files_unregister, carrying FileDto records through the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{
    [Name("files_unregister")]
    public class FilesUnregisterResponse : EntityItems<FileDto>
    {
        #region Public constructors

        /// <summary>
        /// Matching the files_register reply, this form assigns a fresh empty List&lt;FileDto&gt;
        /// to Items, so a default-built reply starts with its own empty list.
        /// </summary>
        public FilesUnregisterResponse()
        {
            Items = new List<FileDto>();
        }

        public FilesUnregisterResponse(FileDto item) : base(item) { }

        public FilesUnregisterResponse(IEnumerable<FileDto> items) : base(items) { }

        #endregion
    }
}
