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

/// <summary>
/// Applies a timezone's interval updates, then passes the remaining updates to the next handler.
/// Only creates are applied; modified updates are dropped and deletes are left in the request.
/// </summary>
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
        // If no timezone matches the context's entity uid, the request fails as not found before
        // anything is drained.
        var timezone = await _timezoneProvider.Get(_context.EntityUid, token);
        if (timezone is null)
        {
            throw TypedStatusException.NotFound(_context.EntityUid);
        }

        // Created shift intervals are built from data in the request and matched by the descriptor
        // Id.
        var createdShiftIntervalIds = request.DrainCreated(ShiftIntervalSlot).Select(x => x.Id).ToList();
        if (createdShiftIntervalIds.Any())
        {
            var createdShiftInterval =
                request.ExtractTimezoneShiftworkIntervals(x => createdShiftIntervalIds.Contains(x.Uid));
            timezone.ShiftworkIntervals.AddRange(createdShiftInterval);
        }

        // Modified shift intervals, where both old and new are present, are discarded rather than
        // applied.
        request.DropModified(ShiftIntervalSlot);

        // Plain intervals go into timezone.Intervals, kept separate from the shift-work intervals.
        var createdIntervalIds = request.DrainCreated(IntervalSlot).Select(x => x.Id).ToList();
        if (createdIntervalIds.Any())
        {
            var createdIntervals =
                request.ExtractTimezoneIntervals(x => createdIntervalIds.Contains(x.Uid));
            timezone.Intervals.AddRange(createdIntervals);
        }

        request.DropModified(IntervalSlot);

        // The put task is not awaited, so the next handler may run before the timezone is stored.
        _ = _timezoneProvider.Put(timezone, token);
        return await _next.Handle(request, token);
    }
}
