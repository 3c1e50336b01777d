/*
 * Event payload named files_unregistered, carrying FileDto records through EntityItems.
 */
using Brivimex.Event;

using Brivimex.Service.FileManager.Dto;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Events
{
    [Name("files_unregistered")]
    public class FilesUnegisteredEvent : EntityItems<FileDto>
    {
        public FilesUnegisteredEvent()
        {
        }

        public FilesUnegisteredEvent(FileDto item) : base(item)
        {
        }

        public FilesUnegisteredEvent(IEnumerable<FileDto> items) : base(items)
        {
        }
    }
}
