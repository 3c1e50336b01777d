/*
 * Event payload for files_downloaded; unlike the other file events, it carries FileDigestDto
 * records rather than FileDto.
 */
using Brivimex.Event;

using Brivimex.Service.FileManager.Dto;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Events
{
    [Name("files_downloaded")]
    public class FilesDownloadedEvent : EntityItems<FileDigestDto>
    {
        public FilesDownloadedEvent()
        {
        }

        public FilesDownloadedEvent(FileDigestDto item) : base(item)
        {
        }

        public FilesDownloadedEvent(IEnumerable<FileDigestDto> items) : base(items)
        {
        }
    }
}
