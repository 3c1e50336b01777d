/*
 * Polls the map library in a loop until the token is cancelled. Each pass first sets every
 * controller's IsConnected flag and, for connected controllers, reads the status and mode of each
 * line. It then drains the library's signal queue, applying each signal to the inputs or the line
 * of the controller it names. An exception in a pass is logged and the loop goes on after the
 * delay. The Controller, Line and Input objects are shared, and the flags and states written here
 * are what other code sees.
 */
using dralaria.driver.dea_security_fusion.module.consts;
using dralaria.driver.dea_security_fusion.module.impl.DeaMap;
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using dralaria.driver.dea_security_fusion.module.impl.Enums;
using dralaria.driver.dea_security_fusion.module.impl.Managers.Interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.dea_security_fusion.module.impl.Managers;

/// <summary>
/// Each period reads every controller's link and zones, then the signals the library queued:
/// zone changes update the lines, input changes the inputs.
/// </summary>
public class StatePollingManager(ILogger logger, IDeaMapHandler deaMap) : IStatePollingManager
{
    public async Task StartPollingAsync(FusionRoot root, CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                foreach (var controller in root.Controllers)
                {
                    var state = new TDeaMapServerState();
                    // A controller counts as connected only when the state read succeeds and
                    // LinkController is non-zero. Lines of an unconnected controller keep their
                    // last status.
                    controller.IsConnected = deaMap.GetServerState((ushort)controller.DeviceNumber, ref state) == DeaMapConsts.DEA_MAP_OPOK
                                             && state.LinkController != 0;
                    if (!controller.IsConnected) continue;
                    foreach (var line in controller.Lines)
                    {
                        var zone = new TDeaMapZoneStatus();
                        if (deaMap.GetZoneStatus((ushort)controller.DeviceNumber, (ushort)line.DeviceNumber, ref zone) == DeaMapConsts.DEA_MAP_OPOK)
                        {
                            UpdateLine(line, zone);
                        }
                    }
                }

                // Signals are applied after the zone reads, so a zone signal overrides the status
                // just read in the same pass. A failed GetSignal stops draining until the next
                // pass.
                while (deaMap.HaveSignals() != 0)
                {
                    var signal = new TDeaMapSignal();
                    if (deaMap.GetSignal(ref signal) != DeaMapConsts.DEA_MAP_OPOK) break;
                    var controller = root.Controllers.FirstOrDefault(x => x.DeviceNumber == signal.Zone.ServerId);
                    // Signals for controllers that aren't configured are dropped.
                    if (controller == null) continue;
                    switch ((TDeaMapSigType)signal.SigType)
                    {
                        case TDeaMapSigType.dstDigIn:
                        case TDeaMapSigType.dstIoSt:
                        case TDeaMapSigType.dstDigOutSt:
                            // IoMsk and IoState are bit masks indexed by input device number. With
                            // IoMsk 0b0101 and IoState 0b0001, input 0 is set on, input 2 is set
                            // off, and inputs outside the mask keep their state.
                            foreach (var input in controller.Inputs.Where(x => (signal.IoMsk & (1 << x.DeviceNumber)) != 0))
                            {
                                input.IsOnState = (signal.IoState & (1 << input.DeviceNumber)) != 0;
                            }
                            break;
                        default:
                            // Any other signal type is treated as a zone signal. The line whose
                            // number equals the zone id takes the signal's level and the zone's
                            // state and mode.
                            var line = controller.Lines.FirstOrDefault(x => x.DeviceNumber == signal.Zone.ZoneId);
                            if (line != null)
                            {
                                line.LineStatusLevel = signal.Level;
                                UpdateLine(line, signal.Zone);
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogError($"StartPollingAsync error: {e.Message} || {e.InnerException}");
            }

            // The delay is at least 100 ms, even when the setting is lower or zero. ContinueWith
            // absorbs the cancellation thrown by Task.Delay, so a cancelled token ends the loop at
            // the while check instead of throwing.
            await Task.Delay(Math.Max(root.StatePollingTimeInMiliseconds, 100), token).ContinueWith(_ => { });
        }
    }

    private static void UpdateLine(Line line, TDeaMapZoneStatus zone)
    {
        // The library's raw state and mode values are cast straight to the enums, with no range
        // check.
        line.Status = (TDeaMapZoneState)zone.State;
        line.Mode = (TDeaMapZoneMode)zone.Mode;
    }
}
