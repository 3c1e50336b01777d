/*
 * Handles segment commands sent through MediatR. The request carries the device tree root, the
 * target segment, the action and a localizer, and the action id picks arm, disarm or alarm reset.
 * Each handler changes unit states through the data bus, then applies the matching change to that
 * unit's cached settings in the repository. Detectors are found by scanning the whole tree for
 * those that report membership in the segment. Every handler returns a successful ApiResult, and
 * failures surface only as exceptions.
 */
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.mediatr.request;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.server.exceptions;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.peridect_plus.module.mediatr.response;

using Req = Generic<(RootNode<IPeridectPlusApiFactory>, ISegment, IAction, IStringLocalizer), ApiResult>;

public class SegmentCmnd : IRequestHandler<Req, ApiResult>
{
    private readonly IPeridectPlusRepository repository;

    public SegmentCmnd(IPeridectPlusRepository repository)
    {
        this.repository = repository;
    }

    public async Task<ApiResult> Handle(Req request, CancellationToken token)
    {
        var (root, segment, action, localizer) = request.Data;
        // Any id other than these three throws instead of returning a failed result.
        return action.Id switch
        {
            "ARM" => await arm(root.DataBus, root, segment, localizer, token),
            "DISARM" => await disarm(root.DataBus, root, segment, localizer, token),
            "RESET_ALARM" => await resetAlarm(root.DataBus, root, segment, localizer, token),
            _ => throw new CoreException("Unknown action", CoreError.MissingAction)
        };
    }

    private async ValueTask<ApiResult> arm(IDataBus<IIxrarenModel> bus, IUnit root, ISegment segment, IStringLocalizer localizer, CancellationToken token)
    {
        // The segment is armed only from DISARM, so repeating the command leaves an armed segment
        // untouched.
        if (segment.IsActiveStates("DISARM"))
            await setArm(segment, bus, localizer, token);

        var detectors = getSegmentDetectors(root, segment);
        // Each disarmed detector is armed only when its parent, the first node holding it as a
        // direct child, is ACTIVE. A detector with no parent aborts the loop with an exception,
        // and detectors handled before it stay armed.
        foreach (var detector in detectors.Where(x => x.IsActiveStates("DISARM")))
            if ((root.GetNode(x => x.GetChild(detector.Uid) != null) ?? throw new CoreException($"Parent of the detector is not found. Uid: {detector.Uid}", CoreError.MissingAction)).IsActiveStates("ACTIVE"))
                await setArm(detector, bus, localizer, token);

        return new ApiResult(true);
    }

    private async ValueTask<ApiResult> disarm(IDataBus<IIxrarenModel> bus, IUnit root, ISegment segment, IStringLocalizer localizer, CancellationToken token)
    {
        if (segment.IsActiveStates("ARM"))
            await setDisarm(segment, bus, localizer, token);

        var detectors = getSegmentDetectors(root, segment);
        // Mirrors arm: only detectors in ARM whose parent is ACTIVE are disarmed.
        foreach (var detector in detectors.Where(x => x.IsActiveStates("ARM")))
            if ((root.GetNode(x => x.GetChild(detector.Uid) != null) ?? throw new CoreException($"Parent of the detector is not found. Uid: {detector.Uid}", CoreError.MissingAction)).IsActiveStates("ACTIVE"))
                await setDisarm(detector, bus, localizer, token);

        return new ApiResult(true);
    }

    private async ValueTask<ApiResult> resetAlarm(IDataBus<IIxrarenModel> bus, IUnit root, ISegment segment, IStringLocalizer localizer, CancellationToken token)
    {
        // A segment in none of the alarm states needs no reset and reports success at once.
        if (!segment.IsAnyActiveStates("PREALARM", "ALARM1", "ALARM2"))
            return new ApiResult(true);

        var detectors = getSegmentDetectors(root, segment);
        // This query is lazy, so it runs in the second loop, after the detectors are reset. It
        // picks every segment, the requested one included, that reports HasDetector for at least
        // one of them.
        var segments = root.GetNodes()
            .OfType<ISegment>()
            .Where(x => detectors.Any(x.HasDetector));

        foreach (var detector in detectors)
        {
            if (detector.IsAnyActiveStates("PREALARM", "ALARM1", "ALARM2"))
                await setNormal(detector, bus, localizer, token);
        }

        foreach (var otherSegment in segments)
        {
            // A segment returns to NORMAL only when no detector anywhere in the tree that belongs
            // to it still shows an alarm state, so a segment shared with a still-alarmed detector
            // stays in alarm.
            if (root.GetNode(x => x is IDetector { } && ((IDetector)x).InSegment(otherSegment) && x.IsAnyActiveStates("PREALARM", "ALARM1", "ALARM2")) == null)
                await setNormal(otherSegment, bus, localizer, token);
        }

        return new ApiResult(true);
    }

    private IEnumerable<IDetector> getSegmentDetectors(IUnit root, ISegment segment)
    {
        return root.GetNodes()
            .OfType<IDetector>()
            .Where(x => x.InSegment(segment));
    }

    /// <summary>
    /// The unit passes through ARM and then NORMAL, clearing any alarm state, and the cache then
    /// records it as armed with all alarm flags cleared.
    /// </summary>
    private async Task setArm(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await unit.SetState(bus, localizer, "ARM", token);
        await unit.SetState(bus, localizer, "NORMAL", token);

        await repository.UpdateCachedSettings(unit.InternalType, unit.Uid, x => { x.IsArm = true; x.Prealarm = false; x.Alarm1 = false; x.Alarm2 = false; }, token);
    }

    private async Task setDisarm(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await unit.SetState(bus, localizer, "DISARM", token);
        await unit.SetState(bus, localizer, "NORMAL", token);

        await repository.UpdateCachedSettings(unit.InternalType, unit.Uid, x => { x.IsArm = false; x.Prealarm = false; x.Alarm1 = false; x.Alarm2 = false; }, token);
    }

    private async Task setNormal(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
    {
        await unit.SetState(bus, localizer, "NORMAL", token);

        await repository.UpdateCachedSettings(unit.InternalType, unit.Uid, x => { x.Prealarm = false; x.Alarm1 = false; x.Alarm2 = false; }, token);
    }
}
