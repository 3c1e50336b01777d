/*
 * Input for files_register, a collection of FileRegisterDto entries kept by the EntityItems base,
 * built empty, from one entry or from a sequence of entries.
 */
using System.Collections.Generic;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_register")]
    public class FilesRegisterArguments : EntityItems<FileRegisterDto>
    {
        #region Public constructors

        public FilesRegisterArguments() { }

        public FilesRegisterArguments(FileRegisterDto item) : base(item) { }

        public FilesRegisterArguments(IEnumerable<FileRegisterDto> items) : base(items) { }

        #endregion
    }
}
