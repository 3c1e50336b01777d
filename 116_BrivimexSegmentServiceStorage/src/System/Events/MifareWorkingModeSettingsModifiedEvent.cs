/*
 * Event payload for a working mode change, holding Current and Old MifareReadSettings; built
 * empty, from two values, or copied from a non-null modification.
 */
using Brivimex.Event;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Events;

[Name("mifare_working_mode_settings_modified")]
public class MifareWorkingModeSettingsModifiedEvent : EntityModification<MifareReadSettings>
{
    public MifareWorkingModeSettingsModifiedEvent () { }

    public MifareWorkingModeSettingsModifiedEvent (MifareReadSettings current, MifareReadSettings old)
    {
        Current = current;
        Old = old;
    }

    public MifareWorkingModeSettingsModifiedEvent (EntityModification<MifareReadSettings> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
