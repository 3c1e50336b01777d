/*
 * Arguments for the query command: a query string with optional pagination, instead of the filter
 * fields that get and delete use.
 */
using Newtonsoft.Json;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

namespace Brivimex.Service.Archivist.Commands
{
    [Name("archive_records_query")]
    public class RecordsQueryArguments : EntityQueryByString
    {
        public RecordsQueryArguments() { }
        public RecordsQueryArguments(string query, Pagination pagination = null) : base(query, pagination) { }
    }
}
