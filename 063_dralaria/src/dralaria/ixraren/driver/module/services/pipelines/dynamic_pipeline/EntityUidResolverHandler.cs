/*
 * Reads from the context's current update the id of the entity it belongs to and stores it in the
 * context's EntityUid for handlers further down the chain, then clears it once they finish.
 * Top-level records (Department, Person, AccessLevel, Timezone) give their own Id. Dependent
 * records give their owner's id: a DepartmentId, PersonId, AccessLevelId or TimezoneId. Property
 * records give their EntryId. EntityResolverHandler reads this value to find the owner's update in
 * the batch, so this handler must run ahead of it for that lookup to find anything.
 */
using Ixraren.Am.Dynamic;
using dralaria.primitives.service.interfaces;


namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline
{
    internal class EntityUidResolverHandler : IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
    {
        private DynamicUpdateContext _context;
        private IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> _next;

        public EntityUidResolverHandler(DynamicUpdateContext context, IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next)
        {
            _context = context;
            _next = next;
        }
        public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
        {
            try
            {
                // Without a current update the chain is cut short and nothing below runs; the
                // finally block still resets the uid.
                if (_context.CurrentUpdate == null) return _context.Response;

                switch (_context.CurrentUpdate.ModelCase)
                {
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Department:
                        // Each case prefers the new record and falls back to the old one. A
                        // created or changed record yields its new id, a deleted one whose NewOne
                        // is null yields the old id, and if both are missing the uid is empty.
                        _context.EntityUid = _context.CurrentUpdate.Department?.NewOne?.Id ?? _context.CurrentUpdate.Department?.OldOne?.Id ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentLevel:
                        // A department level is keyed by the department it belongs to, not by an
                        // id of its own.
                        _context.EntityUid = _context.CurrentUpdate.DepartmentLevel?.NewOne?.DepartmentId ?? _context.CurrentUpdate.DepartmentLevel?.OldOne?.DepartmentId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.DepartmentProperty:
                        // Property records use EntryId, which EntityResolverHandler compares
                        // against the owner's Id.
                        _context.EntityUid = _context.CurrentUpdate.DepartmentProperty?.NewOne?.EntryId ?? _context.CurrentUpdate.DepartmentProperty?.OldOne?.EntryId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Person:
                        _context.EntityUid = _context.CurrentUpdate.Person?.NewOne?.Id ?? _context.CurrentUpdate.Person?.OldOne?.Id ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.PersonLevel:
                        _context.EntityUid = _context.CurrentUpdate.PersonLevel?.NewOne?.PersonId ?? _context.CurrentUpdate.PersonLevel?.OldOne?.PersonId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.PersonProperty:
                        _context.EntityUid = _context.CurrentUpdate.PersonProperty?.NewOne?.EntryId ?? _context.CurrentUpdate.PersonProperty?.OldOne?.EntryId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Identifier:
                        // Identifier, Biometric, PinCode and Photo all map to their PersonId,
                        // which groups them under the person's update.
                        _context.EntityUid = _context.CurrentUpdate.Identifier?.NewOne?.PersonId ?? _context.CurrentUpdate.Identifier?.OldOne?.PersonId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Biometric:
                        _context.EntityUid = _context.CurrentUpdate.Biometric?.NewOne?.PersonId ?? _context.CurrentUpdate.Biometric?.OldOne?.PersonId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.PinCode:
                        _context.EntityUid = _context.CurrentUpdate.PinCode?.NewOne?.PersonId ?? _context.CurrentUpdate.PinCode?.OldOne?.PersonId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.AccessPoint:
                        // An access point is keyed by its AccessLevelId, so it is handled together
                        // with the access level that holds it.
                        _context.EntityUid = _context.CurrentUpdate.AccessPoint?.NewOne?.AccessLevelId ?? _context.CurrentUpdate.AccessPoint?.OldOne?.AccessLevelId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.AccessLevel:
                        _context.EntityUid = _context.CurrentUpdate.AccessLevel?.NewOne?.Id ?? _context.CurrentUpdate.AccessLevel?.OldOne?.Id ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Photo:
                        _context.EntityUid = _context.CurrentUpdate.Photo?.NewOne?.PersonId ?? _context.CurrentUpdate.Photo?.OldOne?.PersonId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Timezone:
                        _context.EntityUid = _context.CurrentUpdate.Timezone?.NewOne?.Id ?? _context.CurrentUpdate.Timezone?.OldOne?.Id ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.ShiftInterval:
                        // Shift intervals and intervals are keyed by their TimezoneId.
                        _context.EntityUid = _context.CurrentUpdate.ShiftInterval?.NewOne?.TimezoneId ?? _context.CurrentUpdate.ShiftInterval?.OldOne?.TimezoneId ?? "";
                        break;
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.Interval:
                        _context.EntityUid = _context.CurrentUpdate.Interval?.NewOne?.TimezoneId ?? _context.CurrentUpdate.Interval?.OldOne?.TimezoneId ?? "";
                        break;
                    // For None or an unlisted kind, EntityUid is not assigned and keeps its
                    // current value, which is the empty string after any earlier run of this
                    // handler.
                    case ListUpdatesResponse.Types.Update.ModelOneofCase.None:
                    default: break;
                }
                await _next.Handle(request, token);
                return _context.Response;
            }
            finally
            {
                // Clearing the uid on every exit, including exceptions, keeps one update's id from
                // leaking into the handling of the next.
                _context.EntityUid = "";
            }
        }
    }
}
