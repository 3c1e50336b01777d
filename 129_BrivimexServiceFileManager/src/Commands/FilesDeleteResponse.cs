/*
 * Result payload for files_delete, carrying FileDto records; the constructors only forward no
 * item, a single item or a sequence of items to EntityItems.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{
    [Name("files_delete")]
    public class FilesDeleteResponse : EntityItems<FileDto>
    {
        public FilesDeleteResponse()
        {
        }

        public FilesDeleteResponse(FileDto item) : base(item)
        {
        }

        public FilesDeleteResponse(IEnumerable<FileDto> items) : base(items)
        {
        }   
    }
}
