/*
 * Input for files_virtual_directories_get, holding category strings in the EntityCategories base;
 * callers can pass no category, a single one, or a sequence of them.
 */
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_virtual_directories_get")]
    public class FilesVirtualDirectoriesGetArguments : EntityCategories
    {
        #region Public constructors

        public FilesVirtualDirectoriesGetArguments() { }

        public FilesVirtualDirectoriesGetArguments(string category) : base(category) { }

        public FilesVirtualDirectoriesGetArguments(IEnumerable<string> categories) : base(categories) { }

        #endregion
    }
}
