/*
 * Defines request and response payloads for three visitor-request commands: register, query and
 * modify. Each arguments class and its response carry the same Name value, so both sides of a
 * command are identified by one shared string. Register takes input DTOs and answers with full
 * VisitorRequestDto items, query pairs a VisitorRequestFilter with a paged result, and modify
 * reports differences between two sets of requests. The constructors only forward to the generic
 * base types, which hold the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivimex.Service.VisitorControl.Dto;
using Brivimex.Service.VisitorControl.Filters;

namespace Brivimex.Service.VisitorControl.Commands
{
    #region Register
    
    [Name("visitor_requests_register")]
    public class VisitorRequestsRegisterArguments : EntityItems<VisitorRequestRegisterDto>
    {
        public VisitorRequestsRegisterArguments() { }

        public VisitorRequestsRegisterArguments(VisitorRequestRegisterDto item)
            : base(item) { }

        public VisitorRequestsRegisterArguments(IEnumerable<VisitorRequestRegisterDto> items)
            : base(items) { }
    
    }

    [Name("visitor_requests_register")]
    public class VisitorRequestsRegisterResponse : EntityItems<VisitorRequestDto>
    {
        public VisitorRequestsRegisterResponse() { }

        public VisitorRequestsRegisterResponse(VisitorRequestDto item)
            : base(item) { }

        public VisitorRequestsRegisterResponse(IEnumerable<VisitorRequestDto> items)
            : base(items) { }
    
    }

    #endregion

    #region Query

    [Name("visitor_requests_query")]
    public class VisitorRequestsQueryArguments : EntityQuery<VisitorRequestFilter>
    {
        public VisitorRequestsQueryArguments() { }

    }


    [Name("visitor_requests_query")]
    public class VisitorRequestsQueryResponse : EntityPageItems<VisitorRequestDto>
    {
        public VisitorRequestsQueryResponse() { }

        public VisitorRequestsQueryResponse(VisitorRequestDto item)
            : base(item) { }

        public VisitorRequestsQueryResponse(IEnumerable<VisitorRequestDto> item)
            : base(item) { }

        /// <summary>
        /// Used when the result is one page of a larger set, so the total count and pagination
        /// travel with the items.
        /// </summary>
        public VisitorRequestsQueryResponse(IEnumerable<VisitorRequestDto> items,
            Int32 totalCount, Pagination pagination)
            : base(items, totalCount, pagination) { }

    }
    #endregion

    #region Modify

    [Name("visitor_requests_modify")]
    public class VisitorRequestsModifyResponse : EntityModifications<VisitorRequestDto>
    {
        public VisitorRequestsModifyResponse() { }

        /// <summary>
        /// ID is the key GetChanges uses to match current and old requests, and ToList enumerates
        /// the result once here so Changes holds a fixed list.
        /// </summary>
        public VisitorRequestsModifyResponse(IEnumerable<VisitorRequestDto> current, IEnumerable<VisitorRequestDto> old)
        {
            Changes = GetChanges(current, old, x => x.ID).ToList();
        }
    }
    #endregion
}
