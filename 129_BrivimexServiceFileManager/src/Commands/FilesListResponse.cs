/*
 * Reply body for files_list, a page of FileDigestDto summaries; the full constructor forwards the
 * items, the total count and the Pagination used unchanged to EntityPageItems.
 */
using System.Collections;
using System.Collections.Generic;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{
    [Name("files_list")]
    public class FilesListResponse : EntityPageItems<FileDigestDto>
    {
        #region Public constructors

        public FilesListResponse() { }

        public FilesListResponse(IEnumerable<FileDigestDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }

        #endregion
    }
}
