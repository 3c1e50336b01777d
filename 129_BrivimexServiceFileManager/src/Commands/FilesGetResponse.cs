/*
 * Reply body for the files_get command, a collection of FileDto records; each constructor passes
 * its empty, single or multiple input straight to the EntityItems base.
 */
using System.Collections;
using System.Collections.Generic;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_get")]
    public class FilesGetResponse : EntityItems<FileDto>
    {
        #region Public constructors

        public FilesGetResponse() { }

        public FilesGetResponse(FileDto item) : base(item) { }

        public FilesGetResponse(IEnumerable<FileDto> items) : base(items) { }

        #endregion
    }
}
