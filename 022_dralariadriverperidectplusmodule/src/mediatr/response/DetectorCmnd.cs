/*
 * Handles the ARM, DISARM and RESET_ALARM commands for one detector, choosing the branch by the
 * action id. Each command changes the detector's state on the data bus and its cached settings in
 * the repository. It then walks every segment that contains the detector and decides the segment's
 * state from the states of the other detectors in it. Arm and disarm stop with a failed result
 * when the detector's parent node is not ACTIVE, and return success without work when the detector
 * already has the requested mode.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Microsoft.Extensions.Localization;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.driver.peridect_plus.module.api.api_result;
using dralaria.driver.peridect_plus.module.interfaces;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.driver.peridect_plus.module.api.interfaces;
using dralaria.driver.peridect_plus.module.api.models;
using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives;
using dralaria.driver.peridect_plus.module.mediatr.request;

namespace dralaria.driver.peridect_plus.module.mediatr.response
{
    public class DetectorCmnd : IRequestHandler<Generic<(RootNode<IPeridectPlusApiFactory> root,
                                                            IDetector detector, IAction action,
                                                            IStringLocalizer localizer), ApiResult>,
                                                    ApiResult>
    {

        /// <summary>
        /// Shared by setArm, setDisarm and setNormal to update cached settings, keyed by the unit's
        /// InternalType and Uid.
        /// </summary>
        IPeridectPlusRepository repository;
    
        public DetectorCmnd(IPeridectPlusRepository repository)
        {
            this.repository = repository;
        }

        public async Task<ApiResult> Handle(Generic<(RootNode<IPeridectPlusApiFactory> root,
                                                     IDetector detector, IAction action,
                                                     IStringLocalizer localizer), ApiResult> request, CancellationToken token)
        {
            // The request carries the tree root, the target detector, the action and a localizer
            // as one tuple.
            var (root, detector, action, localizer) = request.Data;

            // An unknown action id throws CoreException with not_implemented instead of returning
            // a failed ApiResult.
            return action.Id switch
            {
                "ARM" => await arm(root.DataBus, root, detector, localizer, token),
                "DISARM" => await disarm(root.DataBus, root, detector, localizer, token),
                "RESET_ALARM" => await resetAlarm(root.DataBus, root, detector, localizer, token),
                _ => throw new CoreException("Unknown action", CoreError.not_implemented),
            };
        }

        private async ValueTask<ApiResult> arm(IDataBus<IIxrarenModel> bus, IUnit root,
                                               IDetector detector, IStringLocalizer localizer,
                                               CancellationToken token)
        {
            // The parent is the first node that has a child with the detector's Uid. No such node
            // throws. A parent that is not ACTIVE gives a failed result with the localized
            // "line_break" text, and nothing is changed.
            if (!(root.GetNode(x => x.GetChild(detector.Uid) != null)
                        ?? throw new CoreException($"Parent of the detector is not found. Uid: {detector.Uid}", CoreError.not_implemented))
                    .IsActiveStates("ACTIVE"))
            {
                return new ApiResult(false, localizer["line_break"]);
            }

            // Arming an already armed detector is a no-op success, so a repeated ARM sends nothing
            // to the bus or the cache.
            if (detector.IsActiveStates("ARM"))
            {
                return new ApiResult(true);
            }
        
            await setArm(detector, bus, localizer, token);

            // Collects every segment that contains the detector. The filter is lazy and runs when
            // the loop enumerates it.
            var parents = root.GetNodes().OfType<ISegment>().Where(x => x.HasDetector(detector));
            foreach (var parent in parents.Where(x => x.IsActiveStates("DISARM")))
            {
                // A disarmed segment is armed only when no detector in it is still in DISARM. One
                // disarmed member keeps the whole segment disarmed.
                if (root.GetNode(x => x is IDetector d && d.InSegment(parent) && d.IsActiveStates("DISARM")) == null)
                {
                    await setArm(parent, bus, localizer, token);
                }
            }
            
            return new ApiResult(true);
        }

        private async ValueTask<ApiResult> disarm(IDataBus<IIxrarenModel> bus, IUnit root,
                                                 IDetector detector, IStringLocalizer localizer,
                                                 CancellationToken token)
        {
            if (!(root.GetNode(x => x.GetChild(detector.Uid) != null)
                        ?? throw new CoreException($"Parent of the detector is not found. Uid: {detector.Uid}", CoreError.not_implemented))
                    .IsActiveStates("ACTIVE"))
            {
                return new ApiResult(false, localizer["line_break"]);
            }

            // Disarming an already disarmed detector returns success without changes.
            if (detector.IsActiveStates("DISARM"))
            {
                return new ApiResult(true);
            }

            await setDisarm(detector, bus, localizer, token);

            var parents = root.GetNodes().OfType<ISegment>().Where(x => x.HasDetector(detector));
            foreach (var parent in parents.Where(x => x.IsActiveStates("ARM")))
            {
                // If no detector in the armed segment is still armed, the segment itself is
                // disarmed.
                if (root.GetNode(x => x is IDetector d && d.InSegment(parent) && d.IsActiveStates("ARM")) == null)
                {
                    await setDisarm(parent, bus, localizer, token);
                }
                else if (root.GetNode(x => x is IDetector d && d.Address != detector.Address &&
                                            d.InSegment(parent) && d.IsAnyActiveStates("PREALARM", "ALARM1", "ALARM2")) == null)
                {
                    await setNormal(parent, bus, localizer, token);
                }
            }

            return new ApiResult(true);
        }

        private async ValueTask<ApiResult> resetAlarm(IDataBus<IIxrarenModel> bus, IUnit root,
                                               IDetector detector, IStringLocalizer localizer,
                                               CancellationToken token)
        {
            // A detector in none of the three alarm states needs no reset, and the call still
            // counts as success.
            if (!detector.IsAnyActiveStates("PREALARM", "ALARM1", "ALARM2"))
            {
                return new ApiResult(true);
            }

            await setNormal(detector, bus, localizer, token);
            {
                // Unlike arm and disarm, this checks every containing segment whatever its mode.
                // Example: detectors at addresses 3 and 5 in one segment both in ALARM1. Resetting
                // 3 leaves the segment alarmed, because 5 still matches.
                var parents = root.GetNodes().OfType<ISegment>().Where(x => x.HasDetector(detector));
                foreach (var parent in parents)
                {
                    if (root.GetNode(x => x is IDetector d && d.Address != detector.Address &&
                                        d.InSegment(parent) && d.IsAnyActiveStates("PREALARM", "ALARM1", "ALARM2")) == null)
                    {
                        await setNormal(parent, bus, localizer, token);
                    }
                }
            }

            return new ApiResult(true);
        }
        
        /// <summary>
        /// Publishes ARM and then NORMAL in that order, so the unit ends with its new mode and no
        /// alarm. The cache then records IsArm = true and clears all three alarm flags.
        /// </summary>
        private async Task setArm(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            await unit.SetState(bus, localizer, "ARM", token);
            await unit.SetState(bus, localizer, "NORMAL", token);

            await repository.UpdateCachedSettings(unit.InternalType, unit.Uid, x =>
            {
                x.IsArm = true;
                x.Prealarm = false;
                x.Alarm1 = false;
                x.Alarm2 = false;
            }, token);
        }

        /// <summary>
        /// Mirrors setArm. It publishes DISARM then NORMAL, and caches IsArm = false with the alarm
        /// flags cleared.
        /// </summary>
        private async Task setDisarm(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            await unit.SetState(bus, localizer, "DISARM", token);
            await unit.SetState(bus, localizer, "NORMAL", token);

            await repository.UpdateCachedSettings(unit.InternalType, unit.Uid, x =>
            {
                x.IsArm = false;
                x.Prealarm = false;
                x.Alarm1 = false;
                x.Alarm2 = false;
            }, token);
        }

        /// <summary>
        /// Only clears alarm state and never touches IsArm, so a segment set to normal keeps its
        /// armed or disarmed mode.
        /// </summary>
        private async Task setNormal(IUnit unit, IDataBus<IIxrarenModel> bus, IStringLocalizer localizer, CancellationToken token)
        {
            await unit.SetState(bus, localizer, "NORMAL", token);
            await repository.UpdateCachedSettings(unit.InternalType, unit.Uid, x =>
            {
                x.Prealarm = false;
                x.Alarm1 = false;
                x.Alarm2 = false;
            }, token);
        }
    }
}
