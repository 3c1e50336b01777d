/*
 * A batch of named node mutations is sent in, and the reply returns the resulting changes to each
 * NodeDto.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_modify")]
    public class NodesModifyArguments : EntityItems<Dto.NodeNamedMutationDto>
    {
        public NodesModifyArguments() : base() { }
        public NodesModifyArguments(Dto.NodeNamedMutationDto item) : base(item) { }
        public NodesModifyArguments(IEnumerable<Dto.NodeNamedMutationDto> items) : base(items) { }
    }

    [Name("nodes_modify")]
    public class NodesModifyResponse : EntityModifications<Dto.NodeDto>
    {
        public NodesModifyResponse() : base() { }

        /// <summary>
        /// ToList copies the changes once. A lazy sequence passed in is evaluated here, not again
        /// each time Changes is read.
        /// </summary>
        public NodesModifyResponse(IEnumerable<EntityModification<Dto.NodeDto>> changes)
        {
            Changes = changes
                .ToList();
        }
    }
}
