/*
 * Event payload for a MifareSecuritySettings change, holding Current and Old; it can be built
 * empty, from two values, or copied from a modification that must not be null.
 */
using Brivimex.Event;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Events;

[Name("mifare_security_settings_modified")]
public class MifareSecuritySettingsModifiedEvent : EntityModification<MifareSecuritySettings>
{
    public MifareSecuritySettingsModifiedEvent () { }

    public MifareSecuritySettingsModifiedEvent (MifareSecuritySettings current, MifareSecuritySettings old)
    {
        Current = current;
        Old = old;
    }

    public MifareSecuritySettingsModifiedEvent (EntityModification<MifareSecuritySettings> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
