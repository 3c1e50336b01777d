/*
 * Runs the rest of the submit pipeline inside the keyed resilience pipeline, so any retries it
 * performs repeat every later behavior. It also tags each run with an operation key built from the
 * context and the request hash.
 */
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Polly;
using SubmitChangesRequest = dralaria.driver.elsys.module.consumer.pipeline.requests.SubmitChangesRequest;


namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

using SubmitChangesResponse = requests.SubmitChangesResponse;

internal sealed class RetryBehavior(
	[FromKeyedServices("dralaria.driver.elsys")] ResiliencePipeline<SubmitChangesResponse> apiPipeline,
	SubmitChangesRequest.SubmitChangesContext context)
	: IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
	private ResiliencePipeline<SubmitChangesResponse> _apiPipeline = apiPipeline;
	private SubmitChangesRequest.SubmitChangesContext _context = context;

	public async Task<SubmitChangesResponse> Handle(
		SubmitChangesRequest request,
		RequestHandlerDelegate<SubmitChangesResponse> next,
		CancellationToken cancellationToken)
	{
		// The key is the operation followed by the hash in braces. For Operation "Sync" and Hash
		// "42" it becomes Sync{42}.
		var operationKey = _context.Operation + "{" + request.Hash + "}";
		
		var resilienceContext = ResilienceContextPool.Shared.Get(operationKey, cancellationToken);
		try
		{
			// The downstream call gets the resilience context's token rather than the outer one,
			// so the token the pipeline provides reaches later stages.
			return await _apiPipeline.ExecuteAsync(
				async ctx => await next(ctx.CancellationToken), resilienceContext);
		}
		finally
		{
			// Returning the pooled context in finally also happens when execution throws, so the
			// shared pool gets it back on every path.
			ResilienceContextPool.Shared.Return(resilienceContext);
		}
	}
}
