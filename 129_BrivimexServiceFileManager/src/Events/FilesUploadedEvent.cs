/*
 * Event payload for files_uploaded, carrying FileDto records through EntityItems.
 */
using Brivimex.Event;

using Brivimex.Service.FileManager.Dto;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Events
{
    [Name("files_uploaded")]
    public class FilesUploadedEvent : EntityItems<FileDto>
    {
        public FilesUploadedEvent()
        {
        }

        public FilesUploadedEvent(FileDto item) : base(item)
        {
        }

        public FilesUploadedEvent(IEnumerable<FileDto> items) : base(items)
        {
        }
    }
}
