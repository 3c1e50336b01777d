/*
 * Wraps the rest of the pipeline so an exception thrown there becomes a failed response instead of
 * propagating. Cancellation is logged as a warning and any other exception as an error, both
 * tagged with the request hash.
 */
using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline.requests;

using MediatR;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

internal sealed class ExceptionHandlingBehavior
:
    IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
    private readonly ILogger<ExceptionHandlingBehavior>     _logger;
    private readonly SubmitChangesRequest.SubmitChangesContext            _context;

    public ExceptionHandlingBehavior(ILogger<ExceptionHandlingBehavior> logger, SubmitChangesRequest.SubmitChangesContext context )
    {
        _logger     = logger;
        _context    = context;
    }

    public async Task<SubmitChangesResponse> Handle( SubmitChangesRequest request, RequestHandlerDelegate<SubmitChangesResponse> next, CancellationToken cancellationToken )
    {
        try
        {
            // Awaiting inside the try is what lets exceptions from later stages reach the catch
            // blocks below.
            return await next();
        }
        catch ( OperationCanceledException e )
        {
            _logger.LogWarning( DriverConstants.LOG_ID, e, "[{behavior}{{{hash}}}] Pipeline handler canceled", nameof(ExceptionHandlingBehavior), request.Hash );
        }
        catch ( Exception e )
        {
            _logger.LogError( DriverConstants.LOG_ID, e, "[{behavior}{{{hash}}}] Pipeline error", nameof(ExceptionHandlingBehavior), request.Hash );
        }
        // Reached only after a caught exception; the shared context goes back with the failure so
        // the caller still sees what earlier stages recorded.
        return new SubmitChangesResponse(ApiResult<ResponseEnvelope>.Fail(""), _context);
    }
}
