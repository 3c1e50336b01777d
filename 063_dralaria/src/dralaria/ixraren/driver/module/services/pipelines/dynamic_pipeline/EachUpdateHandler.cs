/*
 * Runs the rest of the pipeline once for each queued update, in list order, and exposes each one
 * to later handlers as CurrentUpdate.
 */
using System.Threading;
using System.Threading.Tasks;
using dralaria.primitives.service.interfaces;
using System.Linq;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal class EachUpdateHandler(
    DynamicUpdateContext context,
    IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next)
    : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
{
    public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
    {
        // The loop ends only because finally removes each processed update. If the next handler
        // throws, the update is still removed before the exception leaves the loop.
        while(request.Updates.Count > 0)
            try
            {
                context.CurrentUpdate = request.Updates.First();
                await next.Handle(request, token);
            } 
            finally
            {
                if(context.CurrentUpdate is not null)
                    request.Updates.Remove(context.CurrentUpdate);
            }

        return context.Response;
    }
}
