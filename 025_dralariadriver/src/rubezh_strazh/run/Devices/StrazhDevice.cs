/*
 * Group node for one controller, holding the latest RubezhDevice snapshot as its State.
 * evaluateState maps each subdevice marked in use to state strings: link subdevices give CONNECTED
 * or DISCONNECTED, tamper errors give TAMPER, and other errors give a single TROUBLE. Monitored
 * inputs are matched against Root's user-defined notifications and may latch the alert or warn
 * flag, subject to the guard state of a named StrazhAccessPoint. The base ALERT and WARN entries
 * are appended last.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using SharpUtils;

namespace dralaria.driver.rubezh_strazh.run.Devices;

internal class StrazhDevice(Msg prms, ILogger log)
    : RubezhStrazhTreeBase<api.RubezhDevice>(prms, log)
{
    public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.GROUP;

    public string Address => DrarerexParams.GetParam("address");

    public string Serial => DrarerexParams.GetParam("serial");

    protected override IEnumerable<string> evaluateState()
    {
        // UpdateState sorts but does not remove duplicates. This flag keeps TROUBLE to one entry
        // however many subdevices report errors.
        var troubleReported = false;

        // A null State or null Subdevices yields no subdevice states. A null IsInUse counts as not
        // in use.
        foreach (var sd in State?.Subdevices
                     ?.Where(sd => sd.IsInUse ?? false) ?? [])
        {
            var monitored = !string.IsNullOrWhiteSpace(sd.Notification);
            var error = !string.IsNullOrWhiteSpace(sd.ErrorStatus);

            api.UserDefinedNotification notice;

            switch (sd.Type)
            {
                case "link":
                    yield return error ? "DISCONNECTED" : "CONNECTED";
                    break;

                case "tamper":
                    if (!error) break;

                    yield return "TAMPER";
                    break;

                case "input":
                    // Only an error-free input with a notification and Control set is treated as a
                    // sensor. If its notification is not found in Root, the input produces nothing
                    // at all.
                    if (!error && monitored&& sd.Control)
                    {
                        if (!Root.UserDefinedNotifications.TryGetValue(sd.Notification!, out notice))
                            break;

                        // True when a normally-open sensor reads "1" or a normally-closed one
                        // reads "0". For example, an NC input reporting "0" sets it.
                        var unset = (notice.SensorType == "NO" && sd.State == "1")
                                    || (notice.SensorType == "NC" && sd.State == "0");

                        if (unset && !string.IsNullOrWhiteSpace(notice.GuardedAccessPoint))
                        {
                            // The trigger is dropped only when the named access point is found and
                            // is not guarded. If no matching point is found, ap is null and the
                            // trigger stands.
                            var ap = Root.FindFirstChild<StrazhAccessPoint>(ap => ap.UUID == notice.GuardedAccessPoint);
                            if (ap is { IsGuarded: false })
                                unset = false;
                        }

                        if (!unset)
                            break;

                        // SetAlert and SetWarn call UpdateState, which re-runs this method.
                        // Because the flag is already set, the nested SetAlert or SetWarn call
                        // returns at once. Other notification types leave the flags untouched.
                        switch (notice.NotificationType)
                        {
                            case "ALERT":
                                SetAlert();
                                break;
                            case "WARN":
                                SetWarn();
                                break;
                        }

                        break;
                    }

                    // Inputs that fail the sensor test above fall through to the trouble handling.
                    goto case "trouble";

                case "trouble":
                default:
                    if (!error || troubleReported) break;

                    troubleReported = true;
                    yield return "TROUBLE";
                    break;
            }
        }

        foreach (var s in base.evaluateState())
            yield return s;
    }
}
