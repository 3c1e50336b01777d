/*
 * Reply body for files_register, returning FileDto records through the EntityItems base.
 */
using System.Collections.Generic;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_register")]
    public class FilesRegisterResponse : EntityItems<FileDto>
    {
        #region Public constructors

        /// <summary>
        /// Unlike the files_get reply, this form assigns a fresh empty List&lt;FileDto&gt; to
        /// Items, so a default-built reply starts with its own empty list.
        /// </summary>
        public FilesRegisterResponse()
        {
            Items = new List<FileDto>();
        }

        public FilesRegisterResponse(FileDto item) : base(item) { }

        public FilesRegisterResponse(IEnumerable<FileDto> items) : base(items) { }

        #endregion
    }
}
