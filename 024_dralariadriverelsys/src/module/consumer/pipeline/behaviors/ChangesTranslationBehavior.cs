/*
 * Turns the change items in the shared submit context into change bodies before passing the
 * request down the pipeline. Items are grouped by the change type derived from each action.
 * Untyped groups are logged and skipped, and each typed group becomes one change for the request's
 * device. Filling the context's change list and operation label here lets later stages see them.
 * With no items it answers with an empty success.
 */
using System.Linq;
using System.Text;

using dralaria.driver.elsys.module.api.api_models;
using dralaria.driver.elsys.module.api.extensions;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consts;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;

using MediatR;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

internal sealed class ChangesTranslationBehavior
:
    IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
    private ILogger<ChangesTranslationBehavior>                 _logger;
    /// <summary>
    /// Context received at construction; this same object is filled here and handed back in the
    /// empty-items response.
    /// </summary>
    private SubmitChangesRequest.SubmitChangesContext           _context;

    public ChangesTranslationBehavior( ILogger<ChangesTranslationBehavior> logger, SubmitChangesRequest.SubmitChangesContext context )
    {
        _logger     = logger;
        _context    = context;
    }

    public async Task<SubmitChangesResponse> Handle(SubmitChangesRequest request, RequestHandlerDelegate<SubmitChangesResponse> next, CancellationToken token)
    {
        if ( _context.ChangeItems.Count == 0 )
        {
            _logger.LogWarning(DriverConstants.LOG_ID, "[{behavior}{{{hash}}}] No change items to send", nameof(ChangesTranslationBehavior), request.Hash );
            // Returns without calling next, so every later stage is skipped for an empty batch.
            return new SubmitChangesResponse(ApiResult<ResponseEnvelope>.Success(new ResponseEnvelope()), _context);
        }

        var id                      = request.Changes.Device.GetSdkId();
        // GroupBy keeps groups in first-appearance order, so items of types A, B, A give group A
        // with two items, then group B.
        var changeTypes             = _context.ChangeItems.GroupBy(x => x.Action.GetChangeType()).ToList();
        var changeTypesSb           = new StringBuilder();
        const char q                = ',';

        foreach ( var changeItems in changeTypes )
        {
            // A null key means the action maps to no change type; those items never reach the
            // context's change list.
            if (changeItems.Key is null)
            {
                var invalidActions = string.Join(q, changeItems.Select(x => x.Action.ToString()));
                _logger.LogWarning(DriverConstants.LOG_ID, "[{behavior}{{{hash}}}] Unknown change type. Actions: [{actions}]", nameof(ChangesTranslationBehavior), request.Hash, invalidActions );
                continue;
            }

            var changeBody      = new ChangesBody.Change
            (
                id:              0,
                type:            changeItems.Key.Value,
                devices:         new List<int>( 1 ) { id },
                items:           changeItems.ToList()
            );

            _context.Changes.Add(changeBody);
            changeTypesSb.Append(changeItems.Key.ToString());
            changeTypesSb.Append(q);
        }

        // Trim drops the trailing separator, so groups A and B give "[A,B]"; if every group was
        // skipped the label is "[]".
        _context.Operation             = $"[{changeTypesSb.ToString().Trim(q)}]";
        return await next();
    }
}
