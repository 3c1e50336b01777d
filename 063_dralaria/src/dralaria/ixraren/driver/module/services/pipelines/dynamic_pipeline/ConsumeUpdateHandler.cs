/*
 * Last step of the update pipeline: it passes the old and new entities held in the shared context
 * to the consumer and adds the consumer's result code to the shared response.
 */
using System.Threading;
using System.Threading.Tasks;
using dralaria.primitives.service.interfaces;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal class ConsumeUpdateHandler(DynamicUpdateContext context)
    : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
{
    public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
    {
        // With neither entity resolved, the consumer is skipped and NotFound is added instead of
        // its code.
        if (context.OldOne is null && context.NewOne is null)
        {
            context.Response.Code.Add(dralaria.boilerplate.data.enumeration.DataError.NotFound);
            return context.Response;
        }
        var code = await request.Consumer.Update(context.OldOne, context.NewOne, token);
        context.Response.Code.Add(code);
        return context.Response;
    }
}
