/*
 * Reply body for files_query, pairing a page of full FileDto records with a total count and
 * Pagination, all forwarded unchanged to the EntityPageItems base constructor.
 */
using System.Collections;
using System.Collections.Generic;
using Brivimex.Service.FileManager.Dto;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_query")]
    public class FilesQueryResponse : EntityPageItems<FileDto>
    {
        #region Public constructors

        public FilesQueryResponse() { }

        public FilesQueryResponse(IEnumerable<FileDto> items, int totalCount, Pagination pagination) : base(items, totalCount, pagination) { }

        #endregion
    }
}
