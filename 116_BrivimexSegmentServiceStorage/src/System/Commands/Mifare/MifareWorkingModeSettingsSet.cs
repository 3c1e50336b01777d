/*
 * Request and response pair for setting working mode under one Name, with MifareReadSettings as
 * the payload: the new value goes in Item, and the response reports Current and Old.
 */
using Brivimex.API;
using Brivimex.Mifare;

namespace Brivimex.Segment.Service.Storage.System.Commands.Mifare;

[Name("mifare_working_mode_settings_set")]
public class MifareWorkingModeSettingsSetArguments : EntityItem<MifareReadSettings>
{
    public MifareWorkingModeSettingsSetArguments ()
    { }

    public MifareWorkingModeSettingsSetArguments (MifareReadSettings item)
    {
        Item = item;
    }
}


[Name("mifare_working_mode_settings_set")]
public class MifareWorkingModeSettingsSetResponse : EntityModification<MifareReadSettings>
{
    public MifareWorkingModeSettingsSetResponse () { }

    public MifareWorkingModeSettingsSetResponse (MifareReadSettings current, MifareReadSettings old)
    {
        Current = current;
        Old = old;
    }

    /// <summary>
    /// Copies both values from another modification, which must not be null or a
    /// NullReferenceException is thrown.
    /// </summary>
    public MifareWorkingModeSettingsSetResponse (EntityModification<MifareReadSettings> modification)
    {
        Current = modification.Current;
        Old     = modification.Old;
    }
}
