/*
 * Request and response pair for setting MifarePersonalization under one shared Name: the arguments
 * hold the new value in Item, and the response holds the Current and Old values.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_personalization_settings_set")]
public class MifarePersonalizationSettingsSetArguments : EntityItem<MifarePersonalization>
{
    public MifarePersonalizationSettingsSetArguments ()
    { }

    public MifarePersonalizationSettingsSetArguments (MifarePersonalization item)
    {
        Item = item;
    }
}


[Name("mifare_personalization_settings_set")]
public class MifarePersonalizationSettingsSetResponse : EntityModification<MifarePersonalization>
{
    public MifarePersonalizationSettingsSetResponse () { }

    public MifarePersonalizationSettingsSetResponse (MifarePersonalization current, MifarePersonalization old)
    {
        Current = current;
        Old = old;
    }

    /// <summary>
    /// Copies Current and Old from an existing modification; a null argument throws
    /// NullReferenceException before either is set.
    /// </summary>
    public MifarePersonalizationSettingsSetResponse (EntityModification<MifarePersonalization> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
