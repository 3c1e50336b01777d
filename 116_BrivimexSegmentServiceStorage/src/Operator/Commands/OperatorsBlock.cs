/*
 * Defines the operators_block command. Its arguments combine operator ids, held through
 * EntityIDs<string>, with one Reason string that covers the whole request. Its response stores
 * what GetChanges returns for the current and old OperatorDto sequences.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_block")]
    public class OperatorsBlockArguments : EntityIDs<string>
    {
        public OperatorsBlockArguments()
        {
        }

        public OperatorsBlockArguments(string item) : base(item)
        {
        }

        public OperatorsBlockArguments(IEnumerable<string> items) : base(items)
        {
        }

        /// <summary>
        /// Required.Always: a block request with a missing or null reason fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "reason", Required = Required.Always)]
        public string Reason { get; set; }
    }

    [Name("operators_block")]
    public class OperatorsBlockResponse : EntityModifications<OperatorDto>
    {
        public OperatorsBlockResponse()
        {
        }

        public OperatorsBlockResponse(IEnumerable<OperatorDto> current, IEnumerable<OperatorDto> old)
        {
            // Id is the key selector given to GetChanges, and ToList materialises the returned
            // sequence.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
