/*
 * Event payload for files_registered, carrying FileDto records through EntityItems.
 */
using Brivimex.Event;

using Brivimex.Service.FileManager.Dto;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Events
{
    [Name("files_registered")]
    public class FilesRegisteredEvent : EntityItems<FileDto>
    {
        public FilesRegisteredEvent()
        {
        }

        public FilesRegisteredEvent(FileDto item) : base(item)
        {
        }

        public FilesRegisteredEvent(IEnumerable<FileDto> items) : base(items)
        {
        }
    }
}
