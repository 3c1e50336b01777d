/*
 * Wraps the rest of the handler chain so that any exception thrown below it is logged instead of
 * propagating, and always answers with the shared context's Response.
 */
using dralaria.primitives.service.interfaces;
namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline
{
    internal class DynamicExceptionHandler : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
    {
        private DynamicUpdateContext _context;
        private ILogger<DynamicExceptionHandler> _logger;
        private IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> _next;

        public DynamicExceptionHandler(DynamicUpdateContext context, ILogger<DynamicExceptionHandler> logger, IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next)
        {
            _context = context;
            _next = next;
            _logger = logger;
        }
        public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
        {
            try
            {
                // The next handler's result is discarded; the context's Response carries whatever
                // the chain recorded before any failure.
                await _next.Handle(request, token);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "[{service}] Failed to handle dynamic changes", nameof(DynamicExceptionHandler));
            }
            return _context.Response;
        }
    }
}
