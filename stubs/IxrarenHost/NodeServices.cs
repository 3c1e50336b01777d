// Stand-in for the Ixraren host's Domain and License services, as the driver's AmNodeServer asks them:
// the domain lists this machine's node, and the licence service always refuses (no lease for any node).
using Grpc.Core;
using Norvivio.Bl.Domain;
using Norvivio.Bl.Events;
using Norvivio.Bl.License;

namespace IxrarenHost;

internal class DomainNodes(string nodeName) : DomainService.DomainServiceBase
{
    public override Task<ListNodesResponse> ListNodes(ListNodesRequest request, ServerCallContext context)
    {
        Console.WriteLine($"[host] Domain.ListNodes from the driver: {nodeName}");
        return Task.FromResult(new ListNodesResponse { Nodes = { new HostStatus { NodeName = nodeName } } });
    }
}

internal class RefusingLicense : LicenseService.LicenseServiceBase
{
    public override async Task GetNodeRestrictions(GetNodeRestrictionsRequest request,
        IServerStreamWriter<GetNodeRestrictionsResponse> responseStream, ServerCallContext context)
    {
        foreach (var node in request.Nodes)
        {
            Console.WriteLine($"[host] License.GetNodeRestrictions for {node.Name}: refused, no lease");
            await responseStream.WriteAsync(new GetNodeRestrictionsResponse
            {
                NodeRef = new Norvivio.Bl.License.NodeRef { Name = node.Name },
                Restrictions = new NodeRestrictions { Acquired = new LeasesInfo() }
            });
        }
    }
}
