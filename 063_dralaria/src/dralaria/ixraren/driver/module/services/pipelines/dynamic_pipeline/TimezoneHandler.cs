/*
 * Applies timezone updates from a dynamic update request to a timezone read through the data
 * provider, then passes on to the next handler. For a timezone kind it loads the timezone by the
 * context's entity uid. Created shift-interval and interval updates are drained from the request
 * and merged into copies of the stored lists, and modified ones are removed unapplied. Deleted
 * intervals are not drained here and stay in the request. The rebuilt timezone becomes the
 * context's old and new entity.
 */
using Ixraren.Am.Dynamic;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager.extensions;
using dralaria.primitives.service.interfaces;
using Grpc.Core;
using static Ixraren.Am.Dynamic.ListUpdatesResponse.Types;
using Timezone = dralaria.boilerplate.data.model.Timezone;
using ShiftIntervalDescriptor = Ixraren.Am.ShiftIntervalDescriptor;
using IntervalDescriptor = Ixraren.Am.IntervalDescriptor;

namespace dralaria.ixraren.driver.module.services.pipelines.dynamic_pipeline;

internal class TimezoneHandler(
    DynamicUpdateContext context,
    IMapper mapper,
    IDataProvider<Timezone> timezoneProvider,
    IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> next
) :
    IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse>
{
    private DynamicUpdateContext _context = context;

    private IMapper _mapper = mapper;

    private IDataProvider<Timezone> _timezoneProvider = timezoneProvider;


    private IAsyncHandler<DynamicUpdateRequest, DynamicUpdateResponse> _next = next;

    private static readonly UpdateSlot<ShiftIntervalDescriptor> ShiftIntervalSlot = new(
        Update.ModelOneofCase.ShiftInterval,
        x => x.ShiftInterval?.OldOne,
        x => x.ShiftInterval?.NewOne
    );

    private static readonly UpdateSlot<IntervalDescriptor> IntervalSlot = new(
        Update.ModelOneofCase.Interval,
        x => x.Interval?.OldOne,
        x => x.Interval?.NewOne
    );

    public async ValueTask<DynamicUpdateResponse> Handle(DynamicUpdateRequest request, CancellationToken token)
    {
        // Only timezone kinds are applied here; the others go on to the next handler.
        if (_context.CurrentUpdate.ModelCase is not (Update.ModelOneofCase.Timezone
            or Update.ModelOneofCase.ShiftInterval or Update.ModelOneofCase.Interval))
            return await _next.Handle(request, token);

        // A timezone missing from the provider ends the request with a NotFound RPC status
        // carrying the entity uid.
        var timezone = await _timezoneProvider.Get(_context.EntityUid, token);
        if (timezone is null)
        {
            throw new RpcException(new Status(StatusCode.NotFound, _context.EntityUid));
        }
        // Copied into lists so they can be edited before the timezone record is rebuilt.
        var intervals = timezone.Intervals.ToList();
        var shiftworkIntervals = timezone.ShiftworkIntervals.ToList();

        // Created shift intervals are built from data in the request and replace the stored ones
        // of the same Id, which the timezone read from the access manager may already hold.
        var createdShiftIntervals = request.DrainCreated(ShiftIntervalSlot);
        if (createdShiftIntervals.Any())
        {
            // Example: stored intervals with Uids 1 and 2 and created descriptors with Ids 2 and 3
            // give 1, followed by the mapped 2 and 3.
            shiftworkIntervals.RemoveAll(x => createdShiftIntervals.Any(c => c.Id == x.Uid));
            shiftworkIntervals.AddRange(_mapper.Map<TimezoneShiftworkInterval[]>(createdShiftIntervals));
        }

        // Modified shift intervals are removed from the request without changing the list.
        request.DropModified(ShiftIntervalSlot);

        var createdIntervals = request.DrainCreated(IntervalSlot);
        if (createdIntervals.Any())
        {
            intervals.RemoveAll(x => createdIntervals.Any(c => c.Id == x.Uid));
            intervals.AddRange(_mapper.Map<TimezoneInterval[]>(createdIntervals));
        }

        request.DropModified(IntervalSlot);

        // The changed timezone goes to the consumer; a created one has no old state.
        timezone = timezone with { Intervals = intervals, ShiftworkIntervals = shiftworkIntervals };
        // An absent EntityUpdate, or one without a timezone, fails the pattern, so the timezone is
        // also used as old state.
        _context.OldOne = _context.EntityUpdate?.Timezone is { OldOne: null } ? null : timezone;
        _context.NewOne = timezone;
        return await _next.Handle(request, token);
    }
}
