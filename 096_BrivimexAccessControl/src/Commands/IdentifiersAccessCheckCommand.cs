/*
 * Defines "identifiers_access_check". Arguments carry IdentifierAccessCheckRequestDto items, and
 * the response carries IdentifierAccessCheckResultDto items. Both classes share the command Name
 * and build their base collection from nothing, one item or a sequence.
 */
using System.Collections.Generic;
using Brivimex;
using Newtonsoft.Json;

namespace Brivimex.AccessControl.Commands
{
    /// <summary>
    /// The request type differs from the by-data command, but the result type is the same.
    /// </summary>
    [Name("identifiers_access_check")]
    public class IdentifiersAccessCheckArguments : EntityItems<IdentifierAccessCheckRequestDto>
    {
        public IdentifiersAccessCheckArguments()
            : base()
        {
        }

        public IdentifiersAccessCheckArguments(IdentifierAccessCheckRequestDto request)
            : base(request)
        {
        }

        public IdentifiersAccessCheckArguments(IEnumerable<IdentifierAccessCheckRequestDto> requests)
            : base(requests)
        {
        }
    }

    [Name("identifiers_access_check")]
    public class IdentifiersAccessCheckResponse : EntityItems<IdentifierAccessCheckResultDto>
    {
        public IdentifiersAccessCheckResponse()
        {
        }

        public IdentifiersAccessCheckResponse(IdentifierAccessCheckResultDto item)
            : base(item)
        {
        }

        public IdentifiersAccessCheckResponse(IEnumerable<IdentifierAccessCheckResultDto> items)
            : base(items)
        {
        }
    }
}
