/*
 * Event payload for files_deleted, carrying FileDto records through EntityItems.
 */
using Brivimex.Event;

using Brivimex.Service.FileManager.Dto;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Events
{
    [Name("files_deleted")]
    public class FilesDeletedEvent : EntityItems<FileDto>
    {
        public FilesDeletedEvent()
        {
        }

        public FilesDeletedEvent(FileDto item) : base(item)
        {
        }

        public FilesDeletedEvent(IEnumerable<FileDto> items) : base(items)
        {
        }
    }
}
