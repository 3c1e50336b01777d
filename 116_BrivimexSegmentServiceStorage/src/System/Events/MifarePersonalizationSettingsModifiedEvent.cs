/*
 * Event payload for a MifarePersonalization change with the same Current and Old shape as the set
 * response, built empty, from two values, or copied from a non-null modification.
 */
using Brivimex.Event;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Events;

[Name("mifare_personalization_settings_modified")]
public class MifarePersonalizationSettingsModifiedEvent : EntityModification<MifarePersonalization>
{
    public MifarePersonalizationSettingsModifiedEvent () { }

    public MifarePersonalizationSettingsModifiedEvent (MifarePersonalization current, MifarePersonalization old)
    {
        Current = current;
        Old = old;
    }

    public MifarePersonalizationSettingsModifiedEvent (EntityModification<MifarePersonalization> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
