/*
 * Arguments for query_with_filter: an EntityQuery whose filter type is QueryFilter.
 */
using Brivimex.Service.Archive.Filters;

namespace Brivimex.Service.Archive.Commands
{
    [Name("query_with_filter")]
    public class QueryFilterArguments : EntityQuery<QueryFilter>
    {

    }
}
