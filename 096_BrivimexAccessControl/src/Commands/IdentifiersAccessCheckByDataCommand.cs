/*
 * Defines "identifiers_access_check_by_data". It checks access from request data in
 * IdentifierAccessCheckByDataRequestDto items and answers with IdentifierAccessCheckResultDto
 * items. That is the same result type that "identifiers_access_check" returns, so callers can
 * handle both replies alike. Each class offers empty, single and sequence constructors over its
 * base collection.
 */
using System.Collections.Generic;
using Brivimex;
using Newtonsoft.Json;

namespace Brivimex.AccessControl.Commands
{
    /// <summary>
    /// Accepts one or many check requests, so several checks can travel in one command.
    /// </summary>
    [Name("identifiers_access_check_by_data")]
    public class IdentifiersAccessCheckByDataArguments : EntityItems<IdentifierAccessCheckByDataRequestDto>
    {
        public IdentifiersAccessCheckByDataArguments()
            : base()
        {
        }

        public IdentifiersAccessCheckByDataArguments(IdentifierAccessCheckByDataRequestDto request)
            : base(request)
        {
        }

        public IdentifiersAccessCheckByDataArguments(IEnumerable<IdentifierAccessCheckByDataRequestDto> requests)
            : base(requests)
        {
        }
    }

    /// <summary>
    /// Uses the shared result DTO rather than a by-data-specific one.
    /// </summary>
    [Name("identifiers_access_check_by_data")]
    public class IdentifiersAccessCheckByDataResponse : EntityItems<IdentifierAccessCheckResultDto>
    {
        public IdentifiersAccessCheckByDataResponse()
        {
        }

        public IdentifiersAccessCheckByDataResponse(IdentifierAccessCheckResultDto item)
            : base(item)
        {
        }

        public IdentifiersAccessCheckByDataResponse(IEnumerable<IdentifierAccessCheckResultDto> items)
            : base(items)
        {
        }
    }
}
