/*
 * Finds, within the batch in request.Updates, the update for the owning entity named by the
 * context's EntityUid and exposes it to later handlers as EntityUpdate. The current update's kind
 * picks which record type to search (Department, Person, AccessLevel or Timezone), matching either
 * the new or the old record's Id. Once the rest of the chain returns or throws, the found update
 * is removed from the batch and EntityUpdate is cleared, so it does not carry over to the next
 * current update.
 */
using Ixraren.Am;
using Ixraren.Am.Dynamic;
using dralaria.primitives.service.interfaces;
using System.Linq;
namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline
{
    internal class EntityResolverHandler : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
    {
        private DynamicUpdateContext _context;
        private IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> _next;
        public EntityResolverHandler(DynamicUpdateContext context, IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next)
        {
            _context = context;
            _next = next;
        }
        public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
        {
            try
            {
                var current = _context.CurrentUpdate;
                // Without a current update there is nothing to resolve, and the chain stops here
                // without calling the next handler.
                if (current == null) return _context.Response;

                // An empty or whitespace uid, as the uid resolver leaves when it can read no id,
                // is reported as InvalidEntityTypeId and ends the chain for this update.
                if (string.IsNullOrWhiteSpace(_context.EntityUid))
                {
                    _context.Response.Code.Add(boilerplate.data.enumeration.DataError.InvalidEntityTypeId);
                    return _context.Response;
                }
                switch (current.ModelCase)
                {
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Department:
                    // All department-related kinds resolve to a Department update; for example, a
                    // DepartmentLevel with DepartmentId "d1" selects the first update whose
                    // Department new or old Id is "d1".
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentProperty:
                        _context.EntityUpdate = request.Updates.FirstOrDefault(x => x.Department?.NewOne?.Id == _context.EntityUid || x.Department?.OldOne?.Id == _context.EntityUid);
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Person:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.PersonLevel:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.PersonProperty:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Identifier:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Biometric:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.PinCode:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Photo:
                        _context.EntityUpdate = request.Updates.FirstOrDefault(x => x.Person?.NewOne?.Id == _context.EntityUid || x.Person?.OldOne?.Id == _context.EntityUid);
                        break;
                    // An access point's uid is its AccessLevelId, so it looks up the owning
                    // AccessLevel update.
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.AccessLevel:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.AccessPoint:
                        _context.EntityUpdate = request.Updates.FirstOrDefault(x => x.AccessLevel?.NewOne?.Id == _context.EntityUid || x.AccessLevel?.OldOne?.Id == _context.EntityUid);
                        break;
                    // Interval kinds carry a TimezoneId, so they resolve to the Timezone update.
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Timezone:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.ShiftInterval:
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Interval:
                        _context.EntityUpdate = request.Updates.FirstOrDefault(x => x.Timezone?.NewOne?.Id == _context.EntityUid || x.Timezone?.OldOne?.Id == _context.EntityUid);
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.None:
                    default: break;
                }
                // When nothing matches, FirstOrDefault leaves EntityUpdate null and the chain
                // still runs.
                await _next.Handle(request, token);
                return _context.Response;
            }
            finally
            {
                // This runs even when a later handler throws, so a found owner update is taken out
                // of the batch on every exit path.
                if (_context.EntityUpdate != null) request.Updates.Remove(_context.EntityUpdate);
                _context.EntityUpdate = null;
            }
        }
    }
}
