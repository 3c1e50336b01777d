/*
 * Looks up nodes by correlation data. The arguments hold a JSON value, and the reply is a list of
 * matching NodeDto items.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Json.Serialization;

namespace Brivimex.Service.Hive.Manager.Commands
{
    [Name("nodes_get_by_correlation_data")]
    public class NodesGetByCorrelationDataArguments : EntityCorrelationData
    {
        /// <summary>
        /// This turns any typed value into JSON through the ToJson extension. It lets callers
        /// search with the same object they registered, without building a JToken by hand.
        /// </summary>
        public static NodesGetByCorrelationDataArguments Create<TData>(TData data) => new NodesGetByCorrelationDataArguments
        {
            CorrelationData = data.ToJson(),
        };
    }

    [Name("nodes_get_by_correlation_data")]
    public class NodesGetByCorrelationDataResponse : EntityItems<Dto.NodeDto>
    {
        public NodesGetByCorrelationDataResponse() { }
        public NodesGetByCorrelationDataResponse(Dto.NodeDto item) : base(item) { }
        public NodesGetByCorrelationDataResponse(IEnumerable<Dto.NodeDto> items) : base(items) { }
    }
}
