/*
 * Reply body for files_virtual_directories_get, a plain collection of strings in EntityItems;
 * unlike the files_get reply it offers no single-item constructor.
 */
using System.Collections;
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_virtual_directories_get")]
    public class FilesVirtualDirectoriesGetResponse : EntityItems<string>
    {
        #region Public constructors

        public FilesVirtualDirectoriesGetResponse() { }

        public FilesVirtualDirectoriesGetResponse(IEnumerable<string> items) : base(items) { }

        #endregion
    }
}
