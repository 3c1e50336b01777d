/*
 * Fetches nodes by their Guid IDs. The argument and reply constructors accept zero, one or many
 * values and pass them on to the shared base collections.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_get_by_ids")]
    public class NodesGetByIDsArguments : EntityIDs<Guid>
    {
        public NodesGetByIDsArguments() : base() { }
        public NodesGetByIDsArguments(Guid id) : base(id) { }
        public NodesGetByIDsArguments(IEnumerable<Guid> ids) : base(ids) { }
    }

    [Name("nodes_get_by_ids")]
    public class NodesGetByIDsResponse : EntityItems<Dto.NodeDto>
    {
        public NodesGetByIDsResponse() { }
        public NodesGetByIDsResponse(Dto.NodeDto item) : base(item) { }
        public NodesGetByIDsResponse(IEnumerable<Dto.NodeDto> items) : base(items) { }
    }
}
